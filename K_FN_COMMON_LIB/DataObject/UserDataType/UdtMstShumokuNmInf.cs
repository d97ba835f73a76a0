using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtMstShumokuNmInf : KUserDataTypeBase
    {
        public int SHUMOKU_CD { get; set; }
        public string SHUMOKU_NM { get; set; }
    }
}
