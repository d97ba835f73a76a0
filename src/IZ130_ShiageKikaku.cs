/*
 * Declares a WCF contract of four POST operations. Two take the same WsMeishoMasterComInf and
 * return UdtMstShiageGrpShiageKanrenzukeInf and UdtMstShiageKikakuKanrenzukeInf rows respectively.
 * The other two each take one request object and return a bool, shaped like the operations of
 * IZ040_MeishoMaster.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.DataObject.WebService;

namespace K_FN_SERVER
{
    /// <summary>Z130_ShiageKikaku インターフェース定義</summary>
    [ServiceContract]
    public interface IZ130_ShiageKikaku
    {
        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtMstShiageGrpShiageKanrenzukeInf> GetShiageGrpShiageKanrenzukeList(WsMeishoMasterComInf meishoMasterCom);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtMstShiageKikakuKanrenzukeInf> GetShiageKikakuKanrenzukeList(WsMeishoMasterComInf meishoMasterCom);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        bool WriteShiageMeishoList(WsMstShiageNmInf shiageNm);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        bool WriteKikakuMeishoList(WsMstKikakuNmInf kikakuNm);
    }
}
