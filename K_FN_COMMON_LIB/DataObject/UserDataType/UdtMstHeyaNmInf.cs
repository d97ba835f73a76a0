using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtMstHeyaNmInf : KUserDataTypeBase
    {
        public int HEYA_CD { get; set; }
        public string HEYA_NM { get; set; }
    }
}
