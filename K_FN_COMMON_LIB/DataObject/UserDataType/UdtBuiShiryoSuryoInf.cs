/*
 * Holds one record of BUI_CD_KBN, SHIAGE_HEYA_NO, TYPE_BETSU_FLG and SURYO.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtBuiShiryoSuryoInf : KUserDataTypeBase
    {
        public int BUI_CD_KBN { get; set; }
        public int SHIAGE_HEYA_NO { get; set; }
        /// <summary>
        /// SURYO is nullable, so a missing quantity stays null instead of becoming 0.
        /// </summary>
        public decimal? SURYO { get; set; }
        public bool TYPE_BETSU_FLG { get; set; }
    }
}
