/*
 * Declares a WCF contract of two POST operations that return nothing. UpdateBukenKanriInf takes a
 * WsBukenHenshuKey and UpdateBukenUpdateDate takes a WsCalcInitial.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using K_FN_COMMON_LIB.DataObject.WebService;

namespace K_FN_SERVER
{
    /// <summary>Z010_BukenKanri インターフェース定義</summary>
    [ServiceContract]
    public interface IZ010_BukenKanri
    {
        [OperationContract]
        [WebInvoke(Method = "POST")]
        void UpdateBukenKanriInf(WsBukenHenshuKey ws);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        void UpdateBukenUpdateDate(WsCalcInitial ws);
    }
}
