/*
 * Pairs an int NAIGAI_KBN with a NAIGAI_NM string.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    /// <summary>内外名称</summary>
    public class UdtMstNaigaiNmInf : KUserDataTypeBase
    {
        public int NAIGAI_KBN { get; set; }
        public string NAIGAI_NM { get; set; }
    }
}
