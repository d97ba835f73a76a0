/*
 * Holds two bool flags, GARASU_FLG and HABAKI_KETSUJO_FLG, with six int codes, among them
 * SHIAGE_NM_CD_KBN and KIKAKU_NM_CD_KBN.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    /// <summary>建具関連 (建具の条件に関連付ける仕上名称・規格名称)</summary>
    public class UdtMstTateguKanrenInf : KUserDataTypeBase
    {
        /// <summary>
        /// The flags are plain bools, so an unset flag reads as false.
        /// </summary>
        public bool GARASU_FLG { get; set; }
        public int NAIGAI_KBN { get; set; }
        public int HONTAI_KAMOKU_CD_KBN { get; set; }
        public int HONTAI_SHUKEI_CD_KBN { get; set; }
        public int TATEGU_KEIJO_TYPE_CD { get; set; }
        public bool HABAKI_KETSUJO_FLG { get; set; }
        public int SHIAGE_NM_CD_KBN { get; set; }
        public int KIKAKU_NM_CD_KBN { get; set; }
    }
}
