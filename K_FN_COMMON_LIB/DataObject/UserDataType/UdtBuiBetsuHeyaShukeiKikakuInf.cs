/*
 * Holds KIKAKU_NM_JODAN with an int NARABI_JUN, the SHIAGE_HEYA_NO and SHIAGE_LIST_NO ints, a
 * TYPE_BETSU_FLG and a decimal SURYO.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtBuiBetsuHeyaShukeiKikakuInf : KUserDataTypeBase
    {
        public string KIKAKU_NM_JODAN { get; set; }
        public int NARABI_JUN { get; set; }
        public int SHIAGE_HEYA_NO { get; set; }
        public int SHIAGE_LIST_NO { get; set; }
        public decimal SURYO { get; set; }
        public bool TYPE_BETSU_FLG { get; set; }
    }
}
