/*
 * Holds the TOSO_NO, NARABI_JUN and MOKUZAI_HEYA_NO ints with a KIKAKU_NM_JODAN string, and
 * TOSO_NO and MOKUZAI_HEYA_NO also appear in UdtMokuzaiTosoInf.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtMokuzaiTosoKikakuInf : KUserDataTypeBase
    {
        public int TOSO_NO { get; set; }
        public int NARABI_JUN { get; set; }
        public string KIKAKU_NM_JODAN { get; set; }
        public int MOKUZAI_HEYA_NO { get; set; }
    }
}
