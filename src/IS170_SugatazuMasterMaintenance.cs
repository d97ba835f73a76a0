/*
 * Provides four POST reads that share one WsQueryBukenBase request and each return a separate row
 * type. A single write takes all of its data in one WsSugatazuMasterInf.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.DataObject.WebService;

namespace K_FN_SERVER
{
    /// <summary>S170_SugatazuMasterMaintenance インターフェース定義</summary>
    [ServiceContract]
    public interface IS170_SugatazuMasterMaintenance
    {
        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtMstSugatazuHontaiInf> GetSugatazuHontaiInf(WsQueryBukenBase wsBukenBase);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtMstSugatazuHontaiKikakuInf> GetSugatazuHontaiKikakuInf(WsQueryBukenBase wsBukenBase);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtMstSugatazuMawariInf> GetSugatazuMawariInf(WsQueryBukenBase wsBukenBase);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtMstSugatazuMawariKikakuInf> GetSugatazuMawariKikakuInf(WsQueryBukenBase wsBukenBase);

        /// <summary>
        /// Apart from a fault, the bool result is the caller's only signal of whether the write
        /// succeeded.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        bool WriteSugatazuMasterInf(WsSugatazuMasterInf wsSugatazuMasterInf);
    }
}
