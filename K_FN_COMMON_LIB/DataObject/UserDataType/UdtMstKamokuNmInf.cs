using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtMstKamokuNmInf : KUserDataTypeBase
    {
        public int KAMOKU_CD { get; set; }
        public string KAMOKU_NM { get; set; }
    }
}
