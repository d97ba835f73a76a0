/*
 * Defines five POST operations. Two read master rows for a WsQueryBukenBase query, and three
 * updates each take their own request type and return nothing.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.DataObject.WebService;

namespace K_FN_SERVER
{
    /// <summary>D010_Gaiyo インターフェース定義</summary>
    [ServiceContract]
    public interface ID010_Gaiyo
    {
        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtMstYotoInf> GetYotoMaster(WsQueryBukenBase request);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtMstKozoInf> GetKozoMaster(WsQueryBukenBase request);

        /// <summary>
        /// The operation is not marked one-way, so the caller still waits for completion, and a
        /// server exception reaches it as a fault.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        void UpdateGaiyo1Inf(WsGaiyo1Inf request);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        void UpdateShiageKbnSetei(WsShiageKbnSetei request);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        void UpdateGaiyo3TypeInf(WsGaiyo3TypeInf request);
    }
}
