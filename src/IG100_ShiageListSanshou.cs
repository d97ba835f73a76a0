using System.ServiceModel;
using System.ServiceModel.Web;
using K_FN_COMMON_LIB.DataObject.WebService;

namespace K_FN_SERVER
{
    /// <summary>
    /// K-FN_SERVER
    /// 上げリスト参照用インターフェース定義
    /// </summary>
    [ServiceContract]
    public interface IG100_ShiageListSanshou
    {
        /// <summary>
        /// 上げリストの明細データを取得するサービス
        /// </summary>
        /// <param name="shiageList"></param>
        /// <returns>部材リスト明細データ</returns>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        WsQueryShiageHiroiExistPartsListResult GetShiageListData(WsQueryShiageList shiageList);
    }
}
