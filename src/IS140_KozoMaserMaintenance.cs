/*
 * Provides a POST read of UdtMstKozoInf rows for a WsQueryBukenBase and a bool-returning write of
 * WsKozoMasterInf. ID010_Gaiyo.GetKozoMaster returns the same rows from the same request type.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.DataObject.WebService;

namespace K_FN_SERVER
{
    /// <summary>S140_KozoMaserMaintenance インターフェース定義</summary>
    [ServiceContract]
    public interface IS140_KozoMaserMaintenance
    {
        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtMstKozoInf> GetKozoList(WsQueryBukenBase BukenBase);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        bool WriteKozoList(WsKozoMasterInf newKozoMasterInf);
    }
}
