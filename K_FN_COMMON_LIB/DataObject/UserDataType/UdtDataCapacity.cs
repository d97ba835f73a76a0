/*
 * Wraps one decimal DATA_CAPACITY value in a KUserDataTypeBase record.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtDataCapacity : KUserDataTypeBase
    {
        public decimal DATA_CAPACITY { get; set; }
    }
}
