/*
 * Holds one row of string codes, a decimal SURYO and three properties that may be null.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtKamokuBetsuShukeiInf : KUserDataTypeBase
    {
        public string SHIAGE_LIST_BUI_CD { get; set; }
        /// <summary>
        /// TYPE_BETSU_FLG, NAIGAI_KBN and SHIAGE_KBN are nullable here, unlike in the other
        /// records, so each one can be null.
        /// </summary>
        public bool? TYPE_BETSU_FLG { get; set; }
        public int? NAIGAI_KBN { get; set; }
        public int? SHIAGE_KBN { get; set; }
        public string SHIAGE_LIST_SHIAGE_CD { get; set; }
        public string KAI_CD { get; set; }
        public decimal SURYO { get; set; }
    }
}
