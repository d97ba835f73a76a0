/*
 * Offers three POST operations. GetGaiyo3Kamoku and GetGaiyo3KamokuSakusei return the same
 * UdtGaiyo3KamokuInf sequence type from different requests, and UpdateGaiyo3Kamoku takes a
 * WsGaiyo3KamokuInf and returns nothing.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.DataObject.WebService;

namespace K_FN_SERVER
{
    /// <summary>D010_ShukeiPattern インターフェース定義</summary>
    [ServiceContract]
    public interface ID010_ShukeiPattern
    {
        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtGaiyo3KamokuInf> GetGaiyo3Kamoku(WsQueryBukenBase request);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtGaiyo3KamokuInf> GetGaiyo3KamokuSakusei(WsGaiyo3KamokuSakusei request);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        void UpdateGaiyo3Kamoku(WsGaiyo3KamokuInf request);
    }
}
