/*
 * Pairs two int codes, DAI_BUI_CD_KBN and SHO_BUI_CD_KBN, in one record.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtMstDaiShoBuiInf : KUserDataTypeBase
    {
        public int DAI_BUI_CD_KBN { get; set; }
        public int SHO_BUI_CD_KBN { get; set; }
    }
}
