/*
 * Holds the fields of UdtShiageListInf except KAMOKU_CD_KBN and SHIAGE_CD_SORT. Each remaining
 * field has the same name and type, so the values map one to one between the two types.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtShiageListPrintInf : KUserDataTypeBase
    {
        public string BASHO_NM { get; set; }
        public int BUI_CD_KBN { get; set; }
        public int EDA_NO { get; set; }
        public string SHIAGE_CD { get; set; }
        public int SHIAGE_LIST_NO { get; set; }
        public string SHIAGE_NM_GEDAN { get; set; }
        public string SHIAGE_NM_JODAN { get; set; }
        public string TANI_NM { get; set; }
    }
}
