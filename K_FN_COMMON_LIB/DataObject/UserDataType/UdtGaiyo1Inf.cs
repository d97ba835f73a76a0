/*
 * Holds four strings, KOJI_NM and three KAI_KOSEI_ values, and any of them may be null.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtGaiyo1Inf : KUserDataTypeBase
    {
        public string KAI_KOSEI_CHIKA { get; set; }
        public string KAI_KOSEI_IPAN { get; set; }
        public string KAI_KOSEI_PH { get; set; }
        public string KOJI_NM { get; set; }
    }
}
