using System.ServiceModel;
using System.ServiceModel.Web;
using K_FN_COMMON_LIB.DataObject.WebService;

namespace K_FN_SERVER
{
    /// <summary>
    /// K-FN_SERVER
    /// 上げリスト選択用インターフェース定義
    /// </summary>
    [ServiceContract]
    public interface IG100_ShiageListSelect
    {
        /// <summary>
        /// 上げリスト選択用の明細データを取得するサービス
        /// </summary>
        /// <param name="shiageSelect"></param>
        /// <returns>部材リスト明細データ</returns>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        WsQueryShiageListSelectDataResult GetShiageListSelectData(WsQueryShiageListSelectData shiageSelect);
    }
}
