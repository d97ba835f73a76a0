/*
 * Maps a WsQueryOneRoomSummaryInfo request to a WsQueryOneRoomSummaryInfoResult through a single
 * POST operation.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using K_FN_COMMON_LIB.DataObject.WebService;

namespace K_FN_SERVER
{
    /// <summary>G100_IshitsuShukei インターフェース定義</summary>
    [ServiceContract]
    public interface IG100_IshitsuShukei
    {
        [OperationContract]
        [WebInvoke(Method = "POST")]
        WsQueryOneRoomSummaryInfoResult GetShiageHiroiData(WsQueryOneRoomSummaryInfo oneRoomSummary);
    }
}
