/*
 * Provides two POST reads that take the same WsQueryShiageList query. They return UdtShiageListInf
 * rows and UdtShiageListKikakuInf rows, so one query object can serve both calls.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.DataObject.WebService;

namespace K_FN_SERVER
{
    /// <summary>G100_KakuninShiageList インターフェース定義</summary>
    [ServiceContract]
    public interface IG100_KakuninShiageList
    {
        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtShiageListInf> GetShiageList(WsQueryShiageList wsShiage);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtShiageListKikakuInf> GetShiageListKikaku(WsQueryShiageList wsShiage);
    }
}
