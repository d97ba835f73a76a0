/*
 * Holds three ints: HEYA_NO, KEIJO_CD and SHIAGE_HEYA_NO.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtHeyaKeijoInf : KUserDataTypeBase
    {
        public int HEYA_NO { get; set; }
        public int KEIJO_CD { get; set; }
        public int SHIAGE_HEYA_NO { get; set; }
    }
}
