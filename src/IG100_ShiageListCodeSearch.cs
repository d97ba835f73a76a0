using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.DataObject.WebService;

namespace K_FN_SERVER
{
    /// <summary>
    /// 上げコード検索インターフェース定義
    /// </summary>
    [ServiceContract]
    public interface IG100_ShiageListCodeSearch
    {
        /// <summary>
        /// 上げ区分設定の一覧を戻す
        /// </summary>
        /// <param name="query">WsQueryBukenBase</param>
        /// <returns>IEnumerable<UdtShiageKbnSeteiInf></returns>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtShiageKbnSeteiInf> GetShiageKbnSeteiInf(WsQueryBukenBase query);

        /// <summary>
        /// 概要3タイプの一覧を戻す
        /// </summary>
        /// <param name="query">WsQueryBukenBase</param>
        /// <returns>IEnumerable<UdtGaiyo3TypeInf></returns>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtGaiyo3TypeInf> GetGaiyo3TypeInf(WsQueryBukenBase query);
    }
}
