/*
 * Holds numbered KONKYO text with its KEISAN_SHIKI under a SHOT_NO. It uses the same
 * SHIAGE_HEYA_NO and TYPE_BETSU_FLG pair as UdtShotInf.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtShotKonkyoInf : KUserDataTypeBase
    {
        public int SHOT_NO { get; set; }
        public string KEISAN_SHIKI { get; set; }
        public int KONKYO_NO { get; set; }
        public int SHIAGE_HEYA_NO { get; set; }
        public bool TYPE_BETSU_FLG { get; set; }
        public string KONKYO { get; set; }
    }
}
