using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtHashiraGataInf : KUserDataTypeBase
    {
        public int HASHIRA_NO { get; set; }
        public int SHIAGE_HEYA_NO { get; set; }
    }
}
