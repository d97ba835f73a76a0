using System.ServiceModel;
using System.ServiceModel.Web;
using K_FN_COMMON_LIB.DataObject.WebService;

namespace K_FN_SERVER
{
    /// <summary>
    /// K-FN_SERVER
    /// 増減員数・増減率・率員数式入力インターフェース定義
    /// </summary>
    [ServiceContract]
    public interface IM010_InputZogenShiki
    {
        /// <summary>
        /// 増減員数式を取得
        /// </summary>
        /// <param name="request">WsZogenShikiKey</param>
        /// <returns>WsZogenShikiResult</returns>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        WsZogenShikiResult GetZogenFormulaList(WsZogenShikiKey request);

        /// <summary>
        /// 増減員数式を登録
        /// </summary>
        /// <param name="request">WsZogenShikiResult</param>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        void UpdateZogenFormulaList(WsZogenShikiResult request);
    }
}
