/*
 * Holds SHOT_NO and SHOT_NM under the SHIAGE_HEYA_NO and TYPE_BETSU_FLG pair that
 * UdtShiageHeyaKeyInf also carries.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtShotInf : KUserDataTypeBase
    {
        public int SHOT_NO { get; set; }
        public int SHIAGE_HEYA_NO { get; set; }
        public string SHOT_NM { get; set; }
        public bool TYPE_BETSU_FLG { get; set; }
    }
}
