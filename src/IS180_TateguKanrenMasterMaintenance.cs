/*
 * Provides four POST operations. A read keyed by WsMstTateguKanrenKeyInf returns
 * UdtMstTateguKanrenInf rows, and a void write takes WsMstTateguKanrenInf. Two name-list reads
 * take a WsMeishoMasterComInf.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.DataObject.WebService;

namespace K_FN_SERVER
{
    /// <summary>S180_TateguKanrenMasterMaintenance インターフェース定義</summary>
    [ServiceContract]
    public interface IS180_TateguKanrenMasterMaintenance
    {
        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtMstTateguKanrenInf> GetTateguKanrenInf(WsMstTateguKanrenKeyInf mstTateguKanrenKeyInf);

        /// <summary>
        /// Unlike the bool-returning writes of the other master contracts, this write returns
        /// nothing, so success means only that no fault came back.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        void WriteTateguKanrenInf(WsMstTateguKanrenInf mstTateguKanrenInf);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtMstShiageNmInf> GetShiageNmList(WsMeishoMasterComInf meishoMasterComInf);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtMstKikakuNmInf> GetKikakuNmList(WsMeishoMasterComInf meishoMasterComInf);
    }
}
