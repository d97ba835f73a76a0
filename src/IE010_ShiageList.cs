/*
 * Groups ten POST operations built on WsQueryShiageList, WsQueryBukenBase and several
 * single-purpose request types. GetShiageListCount and ReadSaimokuList accept the same query
 * object. GetShiageListData uses its request type as its response type.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.DataObject.WebService;

namespace K_FN_SERVER
{
    /// <summary>E010_ShiageList インターフェース定義</summary>
    [ServiceContract]
    public interface IE010_ShiageList
    {
        [OperationContract]
        [WebInvoke(Method = "POST")]
        int GetShiageListCount(WsQueryShiageList ws);

        /// <summary>
        /// The returned IEnumerable is enumerated while WCF serializes the response, after the
        /// implementation has returned, so any deferred query runs at that point.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtShiageListSaimokuInf> ReadSaimokuList(WsQueryShiageList ws);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        void WriteShiageList(WsRegisterShiageList ws);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtShiageListHiroiMishiyoRet> GetShiageHiroiNotData(WsQueryBukenBase ws);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtShiageListBuiRet> ReadShiageBuiList(WsQueryBukenBase ws);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        void ShiageCodeFurikae(WsShiageListFurikaeInf ws);

        /// <summary>
        /// This is the one operation here that returns a status object, UdtHaitaStatus, instead of
        /// a list or nothing.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        UdtHaitaStatus ShiageListBuiRecHaita(WsShiageListBuiRecHaita ws);

        /// <summary>
        /// This write and ReadBuiBetsuShukeiYokoList take the same WsBuibestuShiageListParam, so
        /// one parameter object can drive both.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        void WriteBuiBetsuShukeiShiageList(WsBuibestuShiageListParam ws);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtBuiShukeiYokoInf> ReadBuiBetsuShukeiYokoList(WsBuibestuShiageListParam ws);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        WsShiageListData GetShiageListData(WsShiageListData request);
    }
}
