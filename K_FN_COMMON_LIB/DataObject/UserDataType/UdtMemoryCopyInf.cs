/*
 * Holds HEYA_NM, HEYA_NO, SHIAGE_HEYA_NO and TYPE_BETSU_FLG, the same four properties that appear
 * in UdtShiageHeyaInf.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtMemoryCopyInf : KUserDataTypeBase
    {
        public string HEYA_NM { get; set; }
        public int HEYA_NO { get; set; }
        public int SHIAGE_HEYA_NO { get; set; }
        public bool TYPE_BETSU_FLG { get; set; }
    }
}
