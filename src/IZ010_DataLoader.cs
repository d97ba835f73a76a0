/*
 * Declares a WCF contract of 25 POST operations, each taking one request object and returning
 * data. Twelve share the WsMeishoMasterInf request and differ only in the row type returned; most
 * of the others take a WsQueryBukenBase, and two take a DObjDBConnectionInfo directly. When a
 * non-abstract KFnServiceBase class implements this contract, Program.Open serves each operation
 * at that class's address plus the operation name, for example
 * <BaseAddress><ClassName>.svc/GetBuiNmInf. Each call gets a fresh service instance, so no call
 * can rely on state left by an earlier one.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using K_FN_COMMON_LIB.DataObject.DObject;
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.DataObject.WebService;

namespace K_FN_SERVER
{
    /// <summary>Z010_DataLoader インターフェース定義</summary>
    [ServiceContract]
    public interface IZ010_DataLoader
    {
        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtMstShumokuNmInf> GetShumokuNmInf(WsMeishoMasterInf ws);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtMstKamokuNmInf> GetKamokuNmInf(WsMeishoMasterInf ws);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtMstBuiNmInf> GetBuiNmInf(WsMeishoMasterInf ws);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtMstShukeiNmInf> GetShukeiNmInf(WsMeishoMasterInf ws);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtMstNaigaiNmInf> GetNaigaiNmInf(WsMeishoMasterInf ws);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtMstShiageKbnNmInf> GetShiageKbnNmInf(WsMeishoMasterInf ws);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtMstHeyaTypeNmInf> GetHeyaTypeNmInf(WsMeishoMasterInf ws);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtMstHeyaNmInf> GetHeyaNmInf(WsMeishoMasterInf ws);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtMstBashoNmInf> GetBashoNmInf(WsMeishoMasterInf ws);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtMstShiageNmInf> GetShiageNmInf(WsMeishoMasterInf ws);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtMstKikakuNmInf> GetKikakuNmInf(WsMeishoMasterInf ws);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtMstShiageMeishoGrpInf> GetShiageGroupNmInf(WsMeishoMasterInf ws);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtGaiyo1Inf> GetGaiyo1Inf(WsQueryBukenBase wsBukenBase);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtGaiyo3TypeInf> GetGaiyo3TypeInf(WsQueryBukenBase wsBukenBase);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtMstAutoEnzanInf> GetAutoEnzanInf(WsQueryBukenBase ws);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtMstTaniInf> GetTaniNmInf(WsQueryBukenBase ws);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtMstUserInf> GetTantoshaInf(DObjDBConnectionInfo con);

        /// <summary>
        /// Returns one UdtMstComOptionInf rather than a sequence, unlike the other operations here
        /// that take a WsQueryBukenBase.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        UdtMstComOptionInf GetComOptionInf(WsQueryBukenBase ws);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtMstCalcOptionInf> GetCalcOptionInf(WsCalcOptionKeyInf ws);

        /// <summary>
        /// Like GetTantoshaInf, this takes the connection description itself, with no query
        /// wrapper. IS190_GakushuMaster.GetGakushuMasterInf returns the same rows from a
        /// WsQueryBukenBase instead.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtMstGakushuInf> GetGakushuInf(DObjDBConnectionInfo con);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtShiageKbnSeteiInf> GetShiageKbnSeteiInf(WsQueryBukenBase ws);

        /// <summary>
        /// GetShiageListInf and GetShiageKikakuListInf take the same WsQueryShiageList and differ
        /// only in the row type returned.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtShiageListInf> GetShiageListInf(WsQueryShiageList ws);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtShiageListKikakuInf> GetShiageKikakuListInf(WsQueryShiageList ws);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtKaiKoseiInf> GetKaiKoseiInf(WsQueryBukenBase wsBukenBase);

        /// <summary>
        /// Takes and returns the same type. The reply is a separately deserialized object and the
        /// caller's argument is left as it was, so the server's changes reach the client only
        /// through the return value.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        WsShiageListKikaku GetShiageListKikakuSaimoku(WsShiageListKikaku ws);
    }
}
