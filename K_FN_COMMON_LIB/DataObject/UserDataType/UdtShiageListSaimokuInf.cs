/*
 * Holds SAIMOKU_NO and SAIMOKU_NM under a SHIAGE_LIST_NO, with an int SHORI_KBN.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtShiageListSaimokuInf : KUserDataTypeBase
    {
        public string SAIMOKU_NM { get; set; }
        public int SAIMOKU_NO { get; set; }
        public int SHIAGE_LIST_NO { get; set; }
        public int SHORI_KBN { get; set; }
    }
}
