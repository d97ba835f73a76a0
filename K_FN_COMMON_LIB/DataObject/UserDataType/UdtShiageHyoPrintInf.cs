/*
 * Holds HEYA_NO and HEYA_NM with KAI_CD, BUI_CD_KBN, the JODAN/GEDAN name pair and TYPE_BETSU_FLG;
 * unlike UdtShiageHikakuPrintInf, it has no SURYO field.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtShiageHyoPrintInf : KUserDataTypeBase
    {
        public int BUI_CD_KBN { get; set; }
        public string HEYA_NM { get; set; }
        public int HEYA_NO { get; set; }
        public string KAI_CD { get; set; }
        public string SHIAGE_NM_GEDAN { get; set; }
        public string SHIAGE_NM_JODAN { get; set; }
        public bool TYPE_BETSU_FLG { get; set; }
    }
}
