/*
 * Holds one TATEGU_NO record with KAI_CD, KASHO, TATEGU_KIGO_CD, TATEGU_KEIJO_TYPE_CD, TATEGU_SU,
 * HYOJI_JUN and the JODAN/GEDAN name pair. The int and bool fields read 0 and false when unset.
 * TATEGU_NO and TYPE_BETSU_FLG form the same pair that UdtTateguHontaiKeyInf holds.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtTateguHontaiInf : KUserDataTypeBase
    {
        public decimal? HABA { get; set; }
        public bool HABAKI_KETSUJO_FLG { get; set; }
        public string KAI_CD { get; set; }
        public string KASHO { get; set; }
        public int NAIGAI_KBN { get; set; }
        public int SHIAGE_KBN { get; set; }
        public string SHIAGE_NM_GEDAN { get; set; }
        public string SHIAGE_NM_JODAN { get; set; }
        public decimal? TAKASA { get; set; }
        public int TATEGU_KEIJO_TYPE_CD { get; set; }
        public int TATEGU_KIGO_CD { get; set; }
        public int TATEGU_SU { get; set; }
        public bool TYPE_BETSU_FLG { get; set; }
        /// <summary>
        /// ZOGEN_HABA and ZOGEN_TAKASA, like HABA and TAKASA, are nullable decimals, so any one of
        /// the four can be null while the others hold values.
        /// </summary>
        public decimal? ZOGEN_HABA { get; set; }
        public decimal? ZOGEN_TAKASA { get; set; }
        public int HYOJI_JUN { get; set; }
        public int TATEGU_NO { get; set; }
    }
}
