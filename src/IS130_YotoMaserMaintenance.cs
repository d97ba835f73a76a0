/*
 * Provides a POST read of UdtMstYotoInf rows for a WsQueryBukenBase and a bool-returning write of
 * WsYotoMasterInf. ID010_Gaiyo.GetYotoMaster returns the same rows from the same request type.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.DataObject.WebService;

namespace K_FN_SERVER
{
    /// <summary>S130_YotoMaserMaintenance インターフェース定義</summary>
    [ServiceContract]
    public interface IS130_YotoMaserMaintenance
    {
        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtMstYotoInf> GetYotoList(WsQueryBukenBase BukenBase);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        bool WriteYotoList(WsYotoMasterInf yotoMasterInf);
    }
}
