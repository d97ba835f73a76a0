/*
 * Holds the NAIGAI_KBN and SHIAGE_KBN ints with a TYPE_BETSU_FLG and a decimal SURYO, which is
 * non-nullable and reads as 0 when unset.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtNaigaiShiageKbnInf : KUserDataTypeBase
    {
        public int NAIGAI_KBN { get; set; }
        public int SHIAGE_KBN { get; set; }
        public decimal SURYO { get; set; }
        public bool TYPE_BETSU_FLG { get; set; }
    }
}
