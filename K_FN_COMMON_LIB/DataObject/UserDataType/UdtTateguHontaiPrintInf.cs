/*
 * Holds a TATEGU_KIGO_CD with TATEGU_SU, the JODAN/GEDAN name pair and a nullable HABA and TAKASA.
 * UdtTateguHontaiInf has every one of these fields, with the same types.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtTateguHontaiPrintInf : KUserDataTypeBase
    {
        public decimal? HABA { get; set; }
        public string SHIAGE_NM_GEDAN { get; set; }
        public string SHIAGE_NM_JODAN { get; set; }
        public decimal? TAKASA { get; set; }
        public int TATEGU_KIGO_CD { get; set; }
        public int TATEGU_SU { get; set; }
    }
}
