/*
 * Holds BUI_CD_S and BUI_CD_E as nullable ints, with SHORI_KBN, TYPE_BETSU_FLG and
 * BUI_SHU_CMP_FLG.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtPrintInf : KUserDataTypeBase
    {
        public int? BUI_CD_E { get; set; }
        public int? BUI_CD_S { get; set; }
        public bool BUI_SHU_CMP_FLG { get; set; }
        public int SHORI_KBN { get; set; }
        public bool TYPE_BETSU_FLG { get; set; }
    }
}
