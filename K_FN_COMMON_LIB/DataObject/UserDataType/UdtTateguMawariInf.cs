/*
 * Holds one MAWARI_NO entry for a TATEGU_NO and TATEGU_KIGO_CD, with SHIAGE_CD, BUI_CD_KBN, the
 * JODAN/GEDAN name pair, TANI_NM and a nullable SURYO. It also carries the SHIAGE_HEYA_NO and
 * TYPE_BETSU_FLG pair found in UdtShiageHeyaKeyInf.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtTateguMawariInf : KUserDataTypeBase
    {
        public int SHIAGE_HEYA_NO { get; set; }
        public bool TYPE_BETSU_FLG { get; set; }
        public int TATEGU_KIGO_CD { get; set; }
        public string SHIAGE_NM_GEDAN { get; set; }
        public string SHIAGE_NM_JODAN { get; set; }
        public decimal? SURYO { get; set; }
        public string TANI_NM { get; set; }
        public int MAWARI_NO { get; set; }
        public int BUI_CD_KBN { get; set; }
        public string SHIAGE_CD { get; set; }
        public int TATEGU_NO { get; set; }
    }
}
