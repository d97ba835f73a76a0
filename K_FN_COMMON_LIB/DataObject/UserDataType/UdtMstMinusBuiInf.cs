using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtMstMinusBuiInf : KUserDataTypeBase
    {
        public int MINUS_BUI_CD { get; set; }
        public string MINUS_BUI_NM { get; set; }
    }
}
