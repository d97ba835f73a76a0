using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.DataObject.WebService;


namespace K_FN_SERVER
{
    /// <summary>
    /// 上げコード検索結果インターフェース定義
    /// </summary>
    [ServiceContract]
    public interface IG100_ShiageListCodeSearchReault
    {
        /// <summary>
        /// 上げ広域検索と置換から上げコードを検索
        /// </summary>
        /// <param name="codeSearchInf">WsShiageListCodeSearchInf</param>
        /// <returns>IEnumerable<UdtShiageHeyaInf></returns>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtShiageHeyaInf> getShiageCdSearchList( WsShiageListCodeSearchInf codeSearchInf );

    }
}
