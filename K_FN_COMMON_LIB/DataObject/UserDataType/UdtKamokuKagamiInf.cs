using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtKamokuKagamiInf : KUserDataTypeBase
    {
        public int KAMOKU_CD { get; set; }
    }
}
