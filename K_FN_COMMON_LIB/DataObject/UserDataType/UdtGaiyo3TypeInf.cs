/*
 * Holds a TYPE_NM string with two ints, TYPE_NO and TYPE_SU.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtGaiyo3TypeInf : KUserDataTypeBase
    {
        public int TYPE_NO { get; set; }
        public string TYPE_NM { get; set; }
        public int TYPE_SU { get; set; }
    }
}
