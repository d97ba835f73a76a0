/*
 * Declares a WCF contract of two POST operations. The first returns UdtMstGakushuInf rows for a
 * WsQueryBukenBase. The second sends a WsGakushuMasterInf and reports its outcome as a bool.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.DataObject.WebService;

namespace K_FN_SERVER
{
    /// <summary>S190_GakushuMaster インターフェース定義</summary>
    [ServiceContract]
    public interface IS190_GakushuMaster
    {
        /// <summary>
        /// IZ010_DataLoader.GetGakushuInf returns the same UdtMstGakushuInf row type, but from a
        /// bare DObjDBConnectionInfo instead of this query object.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtMstGakushuInf> GetGakushuMasterInf(WsQueryBukenBase query);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        bool WriteGakushuMasterInf(WsGakushuMasterInf gakushuMst);
    }
}
