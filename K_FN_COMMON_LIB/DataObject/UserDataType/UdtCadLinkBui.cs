/*
 * Holds the BUI_CD_NM and MST_CD strings with a BUI_CD_KBN that may be null.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtCadLinkBui : KUserDataTypeBase
    {
        public int? BUI_CD_KBN { get; set; }
        public string BUI_CD_NM { get; set; }
        public string MST_CD { get; set; }
    }
}
