/*
 * Holds a COM string together with two ints, BUI_CD_KBN and GYO_NO.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtBuiShiryoComInf : KUserDataTypeBase
    {
        public int BUI_CD_KBN { get; set; }
        public string COM { get; set; }
        public int GYO_NO { get; set; }
    }
}
