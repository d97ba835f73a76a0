/*
 * Holds one row of MOKUZAI ints with HONTAI_NO, KEISAN_SHIKI, TANI_NM, SHIAGE_NM_JODAN and a
 * nullable SURYO.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtMokuzaiHontaiInf : KUserDataTypeBase
    {
        /// <summary>
        /// MOKUZAI_NO, MOKUZAI_CD, MOKUZAI_HEYA_NO and HONTAI_NO are non-nullable ints, so each
        /// reads as 0 when unset.
        /// </summary>
        public int MOKUZAI_NO { get; set; }
        public string KEISAN_SHIKI { get; set; }
        public int MOKUZAI_CD { get; set; }
        public int MOKUZAI_HEYA_NO { get; set; }
        public string MOKUZAI_NM { get; set; }
        public decimal? SURYO { get; set; }
        public string TANI_NM { get; set; }
        public int HONTAI_NO { get; set; }
        public string SHIAGE_NM_JODAN { get; set; }
    }
}
