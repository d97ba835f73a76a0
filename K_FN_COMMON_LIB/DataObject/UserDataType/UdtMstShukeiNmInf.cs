using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtMstShukeiNmInf : KUserDataTypeBase
    {
        public int SHUKEI_CD { get; set; }
        public string SHUKEI_NM { get; set; }
    }
}
