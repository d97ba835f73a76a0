/*
 * Holds one row of ten values: six int codes, the KAI_CD and SHIAGE_CD strings, a TYPE_BETSU_FLG
 * bool and a decimal SURYO.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtBuiShukeiTateInf : KUserDataTypeBase
    {
        public int BUI_CD_KBN { get; set; }
        public int HEYA_NO { get; set; }
        public string KAI_CD { get; set; }
        public int NAIGAI_KBN { get; set; }
        public string SHIAGE_CD { get; set; }
        public int SHIAGE_HEYA_NO { get; set; }
        public int SHIAGE_KBN { get; set; }
        /// <summary>
        /// Unlike SURYO in UdtBuiShukeiTatePrintInf, this SURYO is non-nullable, so it reads as 0
        /// when unset and can never be null.
        /// </summary>
        public decimal SURYO { get; set; }
        public bool TYPE_BETSU_FLG { get; set; }
        public int YOKOJIKU_NO { get; set; }
    }
}
