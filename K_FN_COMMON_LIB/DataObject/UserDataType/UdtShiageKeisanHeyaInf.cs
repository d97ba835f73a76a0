/*
 * Holds HEYA_NO, HEYA_NM, KAI_CD and SHIAGE_HEYA_NO plus an int HIROI_SU. The ints read 0 and the
 * strings read null until they are set.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtShiageKeisanHeyaInf : KUserDataTypeBase
    {
        public string HEYA_NM { get; set; }
        public int HEYA_NO { get; set; }
        public int HIROI_SU { get; set; }
        public string KAI_CD { get; set; }
        public int SHIAGE_HEYA_NO { get; set; }
    }
}
