/*
 * Holds NAIGAI_KBN, TATEGU_KEIJO_TYPE_CD and TATEGU_SU as ints, each of which also appears in
 * UdtTateguHontaiInf.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtTateguShukeiInf : KUserDataTypeBase
    {
        public int NAIGAI_KBN { get; set; }
        public int TATEGU_KEIJO_TYPE_CD { get; set; }
        public int TATEGU_SU { get; set; }
    }
}
