/*
 * Maps a WsQueryTateguReference request to a WsQueryTateguReferenceResult through a single POST
 * operation.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using K_FN_COMMON_LIB.DataObject.WebService;

namespace K_FN_SERVER
{
    /// <summary>F010_TateguMawariReference インターフェース定義</summary>
    [ServiceContract]
    public interface IF010_TateguMawariReference
    {
        [OperationContract]
        [WebInvoke(Method = "POST")]
        WsQueryTateguReferenceResult GetTateguReferenceData(WsQueryTateguReference wsQueryTateguReference);
    }
}
