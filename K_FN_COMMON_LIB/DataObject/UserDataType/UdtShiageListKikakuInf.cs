/*
 * Holds a JODAN/GEDAN KIKAKU_NM pair with NARABI_JUN and the SHIAGE_LIST_NO field that
 * UdtShiageListInf also carries.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtShiageListKikakuInf : KUserDataTypeBase
    {
        public string KIKAKU_NM_GEDAN { get; set; }
        public string KIKAKU_NM_JODAN { get; set; }
        public int NARABI_JUN { get; set; }
        public int SHIAGE_LIST_NO { get; set; }
    }
}
