/*
 * Declares a WCF contract with one POST operation, ReadVersionInf, which returns a single
 * UdtVersionInf for the WsQueryBukenBase sent as the request body.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.DataObject.WebService;

namespace K_FN_SERVER
{
    /// <summary>W400_FileInfo インターフェース定義</summary>
    [ServiceContract]
    public interface IW400_FileInfo
    {
        [OperationContract]
        [WebInvoke(Method = "POST")]
        UdtVersionInf ReadVersionInf(WsQueryBukenBase ws);
    }
}
