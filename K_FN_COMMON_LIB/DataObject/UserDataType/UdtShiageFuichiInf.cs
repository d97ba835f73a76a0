/*
 * Holds BUI_CD_KBN and SHIAGE_CD with two name strings, MOTO_SHIAGE_NM_JODAN and
 * SAKI_SHIAGE_NM_JODAN, kept side by side in one record.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtShiageFuichiInf : KUserDataTypeBase
    {
        public int BUI_CD_KBN { get; set; }
        public string MOTO_SHIAGE_NM_JODAN { get; set; }
        public string SAKI_SHIAGE_NM_JODAN { get; set; }
        public string SHIAGE_CD { get; set; }
    }
}
