using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtMstBuiNmInf : KUserDataTypeBase
    {
        public int BUI_CD { get; set; }
        public int? BUI_CD_KBN { get; set; }
        public string BUI_NM { get; set; }
    }
}
