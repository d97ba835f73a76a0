using System.ServiceModel;
using System.ServiceModel.Web;

using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.DataObject.WebService;


namespace K_FN_SERVER
{
    /// <summary>
    /// K-FN_SERVER
    /// 部位別上げリストインターフェース定義
    /// </summary>
    [ServiceContract]
    public interface IM010_BuibetsuShiageList
    {
        /// <summary>
        /// 部位別上げリスト参照処理
        /// </summary>
        /// <param name="query">WsQueryBuiShiageList</param>
        /// <returns>WsBuiShiageListResult</returns>
        [WebInvoke(Method = "POST")]
        [OperationContract]
        WsBuiShiageListResult GetBuibetsuShiageList(WsQueryBuiShiageList query);

        /// <summary>
        /// 部位別上げリスト明細チェック処理
        /// </summary>
        /// <param name="query">WsQueryBuiShiageList</param>
        /// <returns>WsBuiShiageListResult</returns>
        [WebInvoke(Method = "POST")]
        [OperationContract]
        WsBuiShiageListResult BuibetsuShiageListCheck(WsQueryBuiShiageList query);

        /// <summary>
        ///  部位別集計（部位別上げリスト）
        /// </summary>
        /// <param name="ws"></param>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        void WriteBuiBetsuShukeiShiageList_Update(WsBuibestuShiageListParam ws);
    }
}
