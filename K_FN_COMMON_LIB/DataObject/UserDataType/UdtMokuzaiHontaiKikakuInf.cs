/*
 * Holds KIKAKU_NM, KIKAKU_NM_JODAN and NARABI_JUN with the MOKUZAI_NO, MOKUZAI_CD, HONTAI_NO and
 * MOKUZAI_HEYA_NO ints, which UdtMokuzaiHontaiInf also carries by name.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtMokuzaiHontaiKikakuInf : KUserDataTypeBase
    {
        public int MOKUZAI_NO { get; set; }
        public int NARABI_JUN { get; set; }
        public string KIKAKU_NM { get; set; }
        public int MOKUZAI_CD { get; set; }
        public int HONTAI_NO { get; set; }
        public string KIKAKU_NM_JODAN { get; set; }
        public int MOKUZAI_HEYA_NO { get; set; }
    }
}
