using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtKamokuKaiKagamiInf : KUserDataTypeBase
    {
        public int KAMOKU_CD { get; set; }
        public string KAI_CD { get; set; }
    }
}
