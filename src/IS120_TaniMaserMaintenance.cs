/*
 * Provides a POST read that returns UdtMstTaniInf rows for a WsQueryBukenBase, and a POST write
 * that takes WsTaniMasterInf and reports its outcome as a bool.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.DataObject.WebService;

namespace K_FN_SERVER
{
    /// <summary>単位マスタメンテナンス インターフェース定義</summary>
    [ServiceContract]
    public interface IS120_TaniMaserMaintenance
    {
        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtMstTaniInf> GetTaniList(WsQueryBukenBase BukenBase);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        bool WriteTaniList(WsTaniMasterInf taniMasterInf);
    }
}
