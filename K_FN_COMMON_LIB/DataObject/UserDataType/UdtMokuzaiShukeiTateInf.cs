/*
 * Holds KAI_CD, MOKUZAI_CD, MOKUZAI_NM, TANI_NM and a nullable SURYO, and UdtMokuzaiShukeiYokoInf
 * carries the same properties plus HEYA_NM.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtMokuzaiShukeiTateInf : KUserDataTypeBase
    {
        public string KAI_CD { get; set; }
        public int MOKUZAI_CD { get; set; }
        public string MOKUZAI_NM { get; set; }
        public decimal? SURYO { get; set; }
        public string TANI_NM { get; set; }
    }
}
