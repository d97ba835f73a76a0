/*
 * Adds a KAI_CD string to the three ints of UdtKamokuKagamiInf, but it is a separate class and not
 * a subclass.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtKamokuKaiKagamiInf : KUserDataTypeBase
    {
        public int KAMOKU_CD { get; set; }
        public string KAI_CD { get; set; }
        public int KAMOKU_CD_KBN { get; set; }
        public int SHIAGE_SU { get; set; }
    }
}
