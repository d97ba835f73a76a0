/*
 * Pairs an int BUI_CD_KBN with the SHOT_BUI_CD and SHOT_BUI_NM strings.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtMstShotBuiInf : KUserDataTypeBase
    {
        public int BUI_CD_KBN { get; set; }
        public string SHOT_BUI_CD { get; set; }
        public string SHOT_BUI_NM { get; set; }
    }
}
