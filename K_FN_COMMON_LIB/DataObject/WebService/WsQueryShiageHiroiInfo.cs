/*
 * A project-database request with DstKey and OrgKey room-key arrays, a nullable RowLockMode and
 * SystemUserName; GetShiageHiroiDataT passes DstKey to both of its reads.
 */
using K_FN_COMMON_LIB.DataObject.UserDataType;

namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsQueryShiageHiroiInfo : WsQueryBukenBase
    {
        public UdtShiageHeyaKeyInf[] DstKey { get; set; }
        public UdtShiageHeyaKeyInf[] OrgKey { get; set; }
        public bool? RowLockMode { get; set; }
        public string SystemUserName { get; set; }
    }
}
