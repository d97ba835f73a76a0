/*
 * Holds KAI_CD, TATEGU_KIGO_CD and TATEGU_SU, all three of which also appear in
 * UdtTateguHontaiInf.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtTateguHontaiShukeiInf : KUserDataTypeBase
    {
        public string KAI_CD { get; set; }
        public int TATEGU_KIGO_CD { get; set; }
        public int TATEGU_SU { get; set; }
    }
}
