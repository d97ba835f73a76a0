/*
 * Pairs an int BUI_CD_KBN with a string SHIAGE_CD in one record.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtBuiShiage : KUserDataTypeBase
    {
        public int BUI_CD_KBN { get; set; }
        public string SHIAGE_CD { get; set; }
    }
}
