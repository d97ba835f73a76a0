/*
 * Provides four POST operations. The three reads take WsMeishoMasterComInf, and the write takes
 * WsShiageKikakuKanrenzukeInf and reports its outcome as a bool.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.DataObject.WebService;

namespace K_FN_SERVER
{
    /// <summary>S110_ShiageKikakuKanrenzukeMaster インターフェース定義</summary>
    [ServiceContract]
    public interface IS110_ShiageKikakuKanrenzukeMaster
    {
        /// <summary>
        /// GetShiageList and GetKikakuList return the same row types from the same request type as
        /// GetShiageNmList and GetKikakuNmList of IS180_TateguKanrenMasterMaintenance.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtMstShiageNmInf> GetShiageList(WsMeishoMasterComInf wsMeishoMasterComInf);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtMstKikakuNmInf> GetKikakuList(WsMeishoMasterComInf wsMeishoMasterComInf);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtMstShiageKikakuKanrenzukeInf> GetShiageKikakuKanrenzukeList(WsMeishoMasterComInf wsMeishoMasterComInf);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        bool WriteShiageKikakuKanrenzukeList(WsShiageKikakuKanrenzukeInf wsShiageKikakuKanrenzukeInf);
    }
}
