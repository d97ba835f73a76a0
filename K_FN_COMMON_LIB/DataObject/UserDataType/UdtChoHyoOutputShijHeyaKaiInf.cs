/*
 * Pairs a KAI_CD string with an int HEYA_SU and a TYPE_BETSU_FLG bool.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtChoHyoOutputShijHeyaKaiInf : KUserDataTypeBase
    {
        public int HEYA_SU { get; set; }
        public string KAI_CD { get; set; }
        public bool TYPE_BETSU_FLG { get; set; }
    }
}
