using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtHashiraGataInf : KUserDataTypeBase
    {
        public int HASHIRA_GATA_NO { get; set; }
    }
}
