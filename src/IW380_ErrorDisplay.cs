/*
 * Declares a WCF contract with one POST operation that returns a single WsErrorDisplay, not a
 * sequence, for a WsQueryBukenBase.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using K_FN_COMMON_LIB.DataObject.WebService;

namespace K_FN_SERVER
{
    /// <summary>W380_ErrorDisplay インターフェース定義</summary>
    [ServiceContract]
    public interface IW380_ErrorDisplay
    {
        [OperationContract]
        [WebInvoke(Method = "POST")]
        WsErrorDisplay ReadProofErrorInf(WsQueryBukenBase bukenBase);
    }
}
