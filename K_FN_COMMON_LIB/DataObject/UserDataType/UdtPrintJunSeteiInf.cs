/*
 * Holds three ints: NARABI_JUN, PRINT_JUN and SHORI_KBN.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtPrintJunSeteiInf : KUserDataTypeBase
    {
        public int NARABI_JUN { get; set; }
        public int PRINT_JUN { get; set; }
        public int SHORI_KBN { get; set; }
    }
}
