/*
 * Holds the TOSO_NO and MOKUZAI_HEYA_NO ints with a SHIAGE_NM_JODAN string.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtMokuzaiTosoInf : KUserDataTypeBase
    {
        public int TOSO_NO { get; set; }
        public int MOKUZAI_HEYA_NO { get; set; }
        public string SHIAGE_NM_JODAN { get; set; }
    }
}
