/*
 * Wraps one int? SUCHI, so a missing value stays null.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtNumericInf : KUserDataTypeBase
    {
        public int? SUCHI { get; set; }
    }
}
