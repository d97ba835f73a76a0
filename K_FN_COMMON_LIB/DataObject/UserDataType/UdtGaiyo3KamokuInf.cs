/*
 * Holds a KAMOKU_NM string with two int codes, NAIGAI_KBN and SHIAGE_KBN.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtGaiyo3KamokuInf : KUserDataTypeBase
    {
        public string KAMOKU_NM { get; set; }
        public int NAIGAI_KBN { get; set; }
        public int SHIAGE_KBN { get; set; }
    }
}
