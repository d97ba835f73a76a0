/*
 * Holds two ints, HEYA_NO and MOKUZAI_HEYA_NO, with the HEYA_NM and KAI_CD strings.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtMokuzaiHeyaInf : KUserDataTypeBase
    {
        public int HEYA_NO { get; set; }
        public string HEYA_NM { get; set; }
        public string KAI_CD { get; set; }
        public int MOKUZAI_HEYA_NO { get; set; }
    }
}
