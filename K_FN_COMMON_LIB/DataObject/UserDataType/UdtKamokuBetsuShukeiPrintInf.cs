/*
 * Holds one row of two codes, a SHIAGE_LIST_NO, three strings and a SURYO that may be null.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtKamokuBetsuShukeiPrintInf : KUserDataTypeBase
    {
        public string KAI_CD { get; set; }
        public int KAMOKU_CD_KBN { get; set; }
        public int SHIAGE_LIST_NO { get; set; }
        public string SHIAGE_NM_GEDAN { get; set; }
        public string SHIAGE_NM_JODAN { get; set; }
        /// <summary>
        /// A null SURYO means the row carries no quantity, which is different from 0.
        /// </summary>
        public decimal? SURYO { get; set; }
        public string TANI_NM { get; set; }
    }
}
