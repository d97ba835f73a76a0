/*
 * Holds an int TYPE_CD together with SHIAGE_CD and SHIAGE_HEYA_NO; TYPE_CD reads 0 when unset.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtShiageTypeLinkInf : KUserDataTypeBase
    {
        public int TYPE_CD { get; set; }
        public string SHIAGE_CD { get; set; }
        public int SHIAGE_HEYA_NO { get; set; }
    }
}
