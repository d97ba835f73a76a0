/*
 * Pairs two int codes, AUTO_BUI_CD_KBN and BUI_CD_KBN, in one record.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtMstAutoBuiInf : KUserDataTypeBase
    {
        public int AUTO_BUI_CD_KBN { get; set; }
        public int BUI_CD_KBN { get; set; }
    }
}
