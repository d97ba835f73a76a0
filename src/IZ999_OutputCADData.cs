/*
 * Declares a WCF contract of eight POST operations. Five share one shape, a WsZumenHaitaCheck in
 * and a UdtHaitaStatus out, and differ only by name. ReadFNShotDBConnectionInf takes a plain
 * string as the whole request body, makeCADMstData returns nothing, and FusezuDifferentCheck sends
 * and receives a WsFusezuDiffCheck.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.DataObject.WebService;

namespace K_FN_SERVER
{
    /// <summary>Z999_OutputCADData インターフェース定義</summary>
    [ServiceContract]
    public interface IZ999_OutputCADData
    {
        [OperationContract]
        [WebInvoke(Method = "POST")]
        void makeCADMstData(WsCADMstData data);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtDBInf> ReadFNShotDBConnectionInf(string path);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        UdtHaitaStatus ZumenHaitaCheck(WsZumenHaitaCheck ws);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        UdtHaitaStatus ZumenHaitaCheckLock(WsZumenHaitaCheck ws);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        UdtHaitaStatus ZumenHaitaCheckUnlock(WsZumenHaitaCheck ws);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        UdtHaitaStatus ZumenHaitaAllUnlock(WsZumenHaitaCheck ws);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        UdtHaitaStatus ZumenHaitaClear(WsZumenHaitaCheck ws);

        /// <summary>
        /// The reply is a separate deserialized object and the caller's argument is not updated, so
        /// results must be read from the return value.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        WsFusezuDiffCheck FusezuDifferentCheck(WsFusezuDiffCheck ws);
    }
}
