/*
 * Carries only an int TATEGU_KIGO_CD, which reads 0 when unset.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtTateguKaikoBimInf : KUserDataTypeBase
    {
        public int TATEGU_KIGO_CD { get; set; }
    }
}
