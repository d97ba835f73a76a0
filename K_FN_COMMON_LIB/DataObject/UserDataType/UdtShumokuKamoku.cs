/*
 * Pairs an int KAMOKU_CD with an int SHUMOKU_CD; both read 0 when unset.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtShumokuKamoku : KUserDataTypeBase
    {
        public int KAMOKU_CD { get; set; }
        public int SHUMOKU_CD { get; set; }
    }
}
