/*
 * Holds the OPT_CD, OPT_KBN and SHORI_KBN ints with two strings, OPT_VALUE_1 and OPT_VALUE_2.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtMstCalcOptionInf : KUserDataTypeBase
    {
        public int OPT_CD { get; set; }
        public int OPT_KBN { get; set; }
        public string OPT_VALUE_1 { get; set; }
        public string OPT_VALUE_2 { get; set; }
        /// <summary>
        /// SHORI_KBN is an int, the same type as
        /// FnCommonConstant.CAL_OPTION_SHORI_KBN.SHIAGE_KEISANSHO.
        /// </summary>
        public int SHORI_KBN { get; set; }
    }
}
