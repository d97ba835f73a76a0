/*
 * Pairs two int codes, BUI_CD_KBN and MINUS_BUI_CD_KBN.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtMstMinusBuiInf : KUserDataTypeBase
    {
        public int BUI_CD_KBN { get; set; }
        public int MINUS_BUI_CD_KBN { get; set; }
    }
}
