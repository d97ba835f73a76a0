using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtPrintInf : KUserDataTypeBase
    {
        public bool BUI_SHU_CMP_FLG { get; set; }
    }
}
