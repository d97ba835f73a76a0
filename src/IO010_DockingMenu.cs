/*
 * Gathers the docking operations into three families. Fifteen ReadDocking operations return
 * WsShiageDockingData. Fifteen WriteDockingWork operations mirror them one to one by suffix and
 * parameter type, mostly WsDockingFromToDBInf. A set of Write operations takes WsQueryBukenBase or
 * a dedicated request. WriteDockingWork accepts exactly the WsShiageDockingData that the
 * ReadDocking operations return, so a read result can be posted back as is. Every Write and Delete
 * operation returns nothing, so its only outcomes are a normal reply or a fault.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.DataObject.WebService;

namespace K_FN_SERVER
{
    /// <summary>O010_DockingMenu インターフェース定義</summary>
    [ServiceContract]
    public interface IO010_DockingMenu
    {
        /// <summary>
        /// Takes the same WsDockingFromToDBInf as ReadDockingShiageKbnSeteiComOptionSet. Adding a
        /// docking topic means adding a matching ReadDocking and WriteDockingWork pair with the
        /// same parameter type.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        void WriteDockingWorkShiageKbnSeteiComOptionSet(WsDockingFromToDBInf wsDockingFromToDBInf);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        void WriteDockingWorkGaiyo3Kamoku(WsDockingFromToDBInf wsDockingFromToDBInf);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        void WriteDockingWorkGaiyo3Type(WsDockingFromToDBInf wsDockingFromToDBInf);

        /// <summary>
        /// Saimoku is the only topic whose docking read and write take WsDockingSaimokuInf instead
        /// of WsDockingFromToDBInf.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        void WriteDockingWorkSaimoku(WsDockingSaimokuInf wsDockingSaimokuInf);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        void WriteDockingWorkTateguHiroi(WsDockingFromToDBInf wsDockingFromToDBInf);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        void WriteDockingWorkShiageList(WsDockingFromToDBInf wsDockingFromToDBInf);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        void WriteDockingWorkShiageHiroi(WsDockingFromToDBInf wsDockingFromToDBInf);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        void WriteDockingWorkMokuzaiHiroi(WsDockingFromToDBInf wsDockingFromToDBInf);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        void WriteDockingWorkShiageHyo(WsDockingFromToDBInf wsDockingFromToDBInf);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        void WriteDockingWorkMeishoTsuika(WsDockingFromToDBInf wsDockingFromToDBInf);

        /// <summary>
        /// From here down to WriteAppendMeisho, the Write operations take WsQueryBukenBase alone.
        /// The exceptions are WriteShiageList and WriteAppendMeisho, which carry their own request
        /// types.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        void WriteComOption(WsQueryBukenBase wsQueryBukenBase);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        void WriteCalcOptionInf(WsQueryBukenBase wsQueryBukenBase);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        void WriteCompassOptionInf(WsQueryBukenBase wsQueryBukenBase);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        void WriteGaiyo1(WsQueryBukenBase wsQueryBukenBase);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        void WriteShiageKubunSetting(WsQueryBukenBase wsQueryBukenBase);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        void WriteShiageKubunSettingComOptionSet(WsQueryBukenBase wsQueryBukenBase);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        void WriteGaiyo3Kamoku(WsQueryBukenBase wsQueryBukenBase);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        void WriteGaiyo3Type(WsQueryBukenBase wsQueryBukenBase);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        void WriteTateguHiroi(WsQueryBukenBase wsQueryBukenBase);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        void WriteShiageList(WsDockingShiageListInf wsDockingShiageListInf);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        void WriteShiageHiroi(WsQueryBukenBase wsQueryBukenBase);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        void WriteMokuzaiHiroi(WsQueryBukenBase wsQueryBukenBase);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        void WriteSaimoku(WsQueryBukenBase wsQueryBukenBase);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        void WriteShiageHyo(WsQueryBukenBase wsQueryBukenBase);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        void WriteAppendMeisho(WsDockingMeishoTsuikaUpdateInf wsDockingMeishoTsuikaUpdateInf);

        /// <summary>
        /// Takes the same WsQueryBukenBase as the Write operations above. It returns nothing, so a
        /// failure reaches the caller only as a fault.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        void DeleteDockingWorkTable(WsQueryBukenBase wsQueryBukenBase);

        /// <summary>
        /// This is the only ReadDocking operation that returns a sequence, of UdtShiageFuichiInf,
        /// rather than WsShiageDockingData. It is also the only one keyed by WsQueryBukenBase
        /// instead of a docking request.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtShiageFuichiInf> ReadDockingShiageFuichiCheckList(WsQueryBukenBase wsQueryBukenBase);

        /// <summary>
        /// Each operation from here to ReadDockingMeishoTsuika returns one WsShiageDockingData
        /// object. That is the type WriteDockingWork accepts at the end of this contract.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        WsShiageDockingData ReadDockingComOption(WsDockingFromToDBInf wsDockingFromDBInf);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        WsShiageDockingData ReadDockingCalcOption(WsDockingFromToDBInf wsDockingFromToDBInf);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        WsShiageDockingData ReadDockingCompassOption(WsDockingFromToDBInf wsDockingFromToDBInf);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        WsShiageDockingData ReadDockingGaiyo1(WsDockingFromToDBInf wsDockingFromToDBInf);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        WsShiageDockingData ReadDockingShiageKbnSetei(WsDockingFromToDBInf wsDockingFromToDBInf);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        WsShiageDockingData ReadDockingShiageKbnSeteiComOptionSet(WsDockingFromToDBInf wsDockingFromToDBInf);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        WsShiageDockingData ReadDockingGaiyo3Kamoku(WsDockingFromToDBInf wsDockingFromToDBInf);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        WsShiageDockingData ReadDockingGaiyo3Type(WsDockingFromToDBInf wsDockingFromToDBInf);

        /// <summary>
        /// Pairs with WriteDockingWorkSaimoku, which takes the same WsDockingSaimokuInf.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        WsShiageDockingData ReadDockingSaimoku(WsDockingSaimokuInf wsDockingSaimokuInf);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        WsShiageDockingData ReadDockingTateguHiroi(WsDockingFromToDBInf wsDockingFromToDBInf);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        WsShiageDockingData ReadDockingShiageList(WsDockingFromToDBInf wsDockingFromToDBInf);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        WsShiageDockingData ReadDockingShiageHiroi(WsDockingFromToDBInf wsDockingFromToDBInf);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        WsShiageDockingData ReadDockingMokuzaiHiroi(WsDockingFromToDBInf wsDockingFromToDBInf);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        WsShiageDockingData ReadDockingShiageHyo(WsDockingFromToDBInf wsDockingFromToDBInf);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        WsShiageDockingData ReadDockingMeishoTsuika(WsDockingFromToDBInf wsDockingFromToDBInf);

        /// <summary>
        /// These five WriteDockingWork operations complete the pairing for ReadDockingComOption
        /// through ReadDockingShiageKbnSetei.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        void WriteDockingWorkComOption(WsDockingFromToDBInf wsDockingFromToDBInf);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        void WriteDockingWorkCalcOption(WsDockingFromToDBInf wsDockingFromToDBInf);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        void WriteDockingWorkCompassOption(WsDockingFromToDBInf wsDockingFromToDBInf);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        void WriteDockingWorkGaiyo1(WsDockingFromToDBInf wsDockingFromToDBInf);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        void WriteDockingWorkShiageKbnSetei(WsDockingFromToDBInf wsDockingFromToDBInf);

        /// <summary>
        /// This is the only operation in the contract that takes WsShiageDockingData, the shared
        /// result type of the ReadDocking reads. A client can therefore hand any of those results
        /// straight back here.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        void WriteDockingWork(WsShiageDockingData ws);
    }
}
