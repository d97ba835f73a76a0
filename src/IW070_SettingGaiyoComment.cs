/*
 * Declares a WCF contract with one POST operation, WriteComOption, which takes a WsComOption and
 * returns no result to the caller.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using K_FN_COMMON_LIB.DataObject.WebService;

namespace K_FN_SERVER
{
    /// <summary>W070_SettingGaiyoComment インターフェース定義</summary>
    [ServiceContract]
    public interface IW070_SettingGaiyoComment
    {
        [OperationContract]
        [WebInvoke(Method = "POST")]
        void WriteComOption(WsComOption wsComOption);
    }
}
