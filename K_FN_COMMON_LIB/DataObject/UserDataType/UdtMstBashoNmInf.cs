using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtMstBashoNmInf : KUserDataTypeBase
    {
        public int BASHO_CD { get; set; }
        public string BASHO_NM { get; set; }
    }
}
