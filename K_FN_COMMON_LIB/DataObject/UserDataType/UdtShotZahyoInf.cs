/*
 * Holds one ZAHYO_NO entry for a SHOT_NO under SHIAGE_HEYA_NO and TYPE_BETSU_FLG. Its four
 * decimals, ZAHYO_X, ZAHYO_Y, X and Y, are each nullable, so any one of them may be left null
 * while the others are set.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtShotZahyoInf : KUserDataTypeBase
    {
        public int SHOT_NO { get; set; }
        public int SHIAGE_HEYA_NO { get; set; }
        public bool TYPE_BETSU_FLG { get; set; }
        public int ZAHYO_NO { get; set; }
        public decimal? ZAHYO_X { get; set; }
        public decimal? ZAHYO_Y { get; set; }
        public decimal? X { get; set; }
        public decimal? Y { get; set; }
    }
}
