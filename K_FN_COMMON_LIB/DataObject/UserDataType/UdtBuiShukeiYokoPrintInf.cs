/*
 * Holds one row of thirteen values: codes, names, a nullable SURYO with TANI_NM, and the
 * HIKAKU_MOTO_FLG and OUTPUT_JUN values.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtBuiShukeiYokoPrintInf : KUserDataTypeBase
    {
        public int BUI_CD_KBN { get; set; }
        public string HEYA_NM { get; set; }
        public int HEYA_NO { get; set; }
        public bool HIKAKU_MOTO_FLG { get; set; }
        public string KAI_CD { get; set; }
        public int OUTPUT_JUN { get; set; }
        public string SHIAGE_CD { get; set; }
        /// <summary>
        /// SHIAGE_CD_SORT is its own string beside SHIAGE_CD, and nothing in this class keeps the
        /// two in step.
        /// </summary>
        public string SHIAGE_CD_SORT { get; set; }
        public int SHIAGE_LIST_NO { get; set; }
        public string SHIAGE_NM_GEDAN { get; set; }
        public string SHIAGE_NM_JODAN { get; set; }
        public decimal? SURYO { get; set; }
        public string TANI_NM { get; set; }
    }
}
