/*
 * Offers two void POST operations: CheckBukenName takes WsQueryBukenEditState, and ImportV8Buken
 * takes WsV8To9BukenImportInf. Each signals failure only through a fault.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using K_FN_COMMON_LIB.DataObject.WebService;

namespace K_FN_SERVER
{
    /// <summary>R510_InputBukenFile インターフェース定義</summary>
    [ServiceContract]
    public interface IR510_InputBukenFile
    {
        [OperationContract]
        [WebInvoke(Method = "POST")]
        void CheckBukenName(WsQueryBukenEditState request);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        void ImportV8Buken(WsV8To9BukenImportInf request);
    }
}
