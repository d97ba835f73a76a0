/*
 * Holds a TATEGU_KIGO_CD with the JODAN/GEDAN name pair, TANI_NM and a nullable SURYO;
 * UdtTateguMawariInf has each of these fields.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtTateguMawariPrintInf : KUserDataTypeBase
    {
        public string SHIAGE_NM_GEDAN { get; set; }
        public string SHIAGE_NM_JODAN { get; set; }
        public decimal? SURYO { get; set; }
        public string TANI_NM { get; set; }
        public int TATEGU_KIGO_CD { get; set; }
    }
}
