/*
 * Pairs a SEQUENCE_NAME with a long CURRENT_VALUE, which can hold values beyond the range of int.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtSequenceInf : KUserDataTypeBase
    {
        public long CURRENT_VALUE { get; set; }
        public string SEQUENCE_NAME { get; set; }
    }
}
