/*
 * Wraps a single bool, SHINGI, in a KUserDataTypeBase record.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtBoolInf : KUserDataTypeBase
    {
        public bool SHINGI { get; set; }
    }
}
