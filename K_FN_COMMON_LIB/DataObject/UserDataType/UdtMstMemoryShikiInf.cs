/*
 * Pairs an int MEMORY_NO with a SHIKI string, and both names also appear in UdtMemoryBukenInf.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtMstMemoryShikiInf : KUserDataTypeBase
    {
        public int MEMORY_NO { get; set; }
        public string SHIKI { get; set; }
    }
}
