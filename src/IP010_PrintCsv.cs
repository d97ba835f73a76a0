/*
 * Exposes forty-one POST operations. Nearly all are reads that return either a sequence or a
 * single option object for one request object. Most requests are WsQueryBukenBase or
 * WsPrintTypeBetsuFlgInf; the latter carries the Shot, HashiraKata and MemoryBuken reads and every
 * Tategu read except GetTateguShukeiOption. GetShiageKeisanMeisaiInf and
 * DeleteWKShiageKeisanshoMeisai share WsShiageKeisanMeisai. DeleteWKShiageKeisanshoMeisai is the
 * only operation that returns nothing.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.DataObject.WebService;

namespace K_FN_SERVER
{
    /// <summary>P010_PrintCsv インターフェース定義</summary>
    [ServiceContract]
    public interface IP010_PrintCsv
    {
        /// <summary>
        /// Returns the same UdtShiageListKikakuInf rows as ReadShiageKikakuPrintList, but it is
        /// keyed by WsQueryBukenBase rather than WsQueryShiageList.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtShiageListKikakuInf> ReadShiageKikakuList(WsQueryBukenBase bukenBase);

        /// <summary>
        /// This read and ReadBuiShukeiYokoListHikakuSaki return the same UdtBuiShukeiYokoPrintInf
        /// rows. Their requests differ: WsBuiShukeiHyoYoko here and WsBuiShukeiHyoYokoHikaku there.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtBuiShukeiYokoPrintInf> ReadBuiShukeiYokoList(WsBuiShukeiHyoYoko buiShukeiHyoYoko);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtBuiShukeiYokoPrintInf> ReadBuiShukeiYokoListHikakuSaki(WsBuiShukeiHyoYokoHikaku YokoHikaku);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtBuiShukeiTatePrintInf> ReadBuiShukeiTateList(WsBuiShukeiHyoTate buiShukeiHyoTate);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtBuiShiryoComInf> ReadBuiBetsuShiryoComList(WsQueryBukenBase bukenBase);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtBuiShiryoSuryoInf> ReadBuiBetsuShiryoSuryoList(WsQueryBukenBase bukenBase);

        /// <summary>
        /// Both Meisho reads take WsMeishoMasterInf instead of WsQueryBukenBase.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtMstShiageNmInf> ReadShiageMeishoAllList(WsMeishoMasterInf ws);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtMstKikakuNmInf> ReadKikakuMeishoAllList(WsMeishoMasterInf ws);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtShiageHyoPrintInf> ReadShiageHyoPrintInf(WsQueryBukenBase bukenBase);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtProofErrorInf> ReadProofErrorInf(WsQueryBukenBase bukenBase);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtMokuzaiShukeiYokoInf> ReadMokuzaiShukeiYokoList(WsQueryBukenBase bukenBase);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtMokuzaiShukeiTateInf> ReadMokuzaiShukeiTateList(WsQueryBukenBase bukenBase);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtMokuzaiHontaiKikakuInf> ReadMokuzaiHontaiKikakuList(WsQueryBukenBase bukenBase);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtShiageHikakuPrintInf> ReadShiageHikakuList(WsPrintTypeBetsuFlgInf typeBetsuFlgInf);

        /// <summary>
        /// Takes WsQueryShiageList, the query type that IE010_ShiageList and
        /// IG100_KakuninShiageList also use, so one list query object can feed printing too.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtShiageListPrintInf> ReadShiagePrintList(WsQueryShiageList shiageListInf);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtShiageListKikakuInf> ReadShiageKikakuPrintList(WsQueryShiageList shiageListInf);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtMokuzaiKeisanInf> ReadMokuzaiKeisanList(WsQueryBukenBase bukenBase);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtTateguHontaiPrintInf> ReadTateguHontaiPrintList(WsPrintTypeBetsuFlgInf typeBetsuFlgInf);

        /// <summary>
        /// ReadTateguMawariKikakuList, just below, and GetTateguMawariKikakuList, further down,
        /// have identical request and result types. They remain separate operations at separate
        /// URLs.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtTateguMawariPrintInf> ReadTateguMawariPrintList(WsPrintTypeBetsuFlgInf typeBetsuFlgInf);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtTateguHontaiKikakuInf> ReadTateguHontaiKikakuList(WsPrintTypeBetsuFlgInf typeBetsuFlgInf);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtTateguMawariKikakuInf> ReadTateguMawariKikakuList(WsPrintTypeBetsuFlgInf typeBetsuFlgInf);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtTateguHontaiShukeiInf> ReadTateguHontaiShukeiPrintList(WsPrintTypeBetsuFlgInf typeBetsuFlgInf);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtTateguHontaiInf> ReadTateguKaiBetsuShukeiList(WsPrintTypeBetsuFlgInf typeBetsuFlgInf);

        /// <summary>
        /// GetKamokuKagami and GetKamokuKaiKagami match ReadKamokuKagamiList and
        /// ReadKamokuKaiKagamiList of IP010_PrintChohyo in request and result types.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtKamokuKagamiInf> GetKamokuKagami(WsQueryBukenBase request);

        /// <summary>
        /// GetKamokuBetsuShukei and GetKaiKamokuBetsuShukei share WsKamokuBetsuShukeiHyo and
        /// UdtKamokuBetsuShukeiPrintInf and differ only by operation name.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtKamokuBetsuShukeiPrintInf> GetKamokuBetsuShukei(WsKamokuBetsuShukeiHyo request);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtKamokuKaiKagamiInf> GetKamokuKaiKagami(WsQueryBukenBase request);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtKamokuBetsuShukeiPrintInf> GetKaiKamokuBetsuShukei(WsKamokuBetsuShukeiHyo request);

        /// <summary>
        /// Returns one object rather than a sequence. GetShiageKeisanOption, GetTateguShukeiOption
        /// and GetBuiShukeiOption do the same, and all four are keyed by WsQueryBukenBase.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        WsKamokuBetsuOption GetKamokuBetsuOption(WsQueryBukenBase request);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtShiageKeisanHeyaInf> GetShiageKeisanHeyaInf(WsPrintTypeBetsuFlgInf prm);

        /// <summary>
        /// The response reuses the request's type, WsShiageKeisanMeisai.
        /// DeleteWKShiageKeisanshoMeisai takes that same type, so one object can serve both calls.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        WsShiageKeisanMeisai GetShiageKeisanMeisaiInf(WsShiageKeisanMeisai prm);

        /// <summary>
        /// This is the only void operation in the contract. As a request-reply call, the client
        /// still waits for it and receives any server error as a fault.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        void DeleteWKShiageKeisanshoMeisai(WsShiageKeisanMeisai prm);

        /// <summary>
        /// The four Shot and HashiraKata reads all take WsPrintTypeBetsuFlgInf, and each returns
        /// its own row type.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtShotZahyoInf> GetShotZahyoInf(WsPrintTypeBetsuFlgInf prm);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtShotInf> GetShotInf(WsPrintTypeBetsuFlgInf prm);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtShotKonkyoInf> GetShotKonkyoInf(WsPrintTypeBetsuFlgInf prm);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtHashiraGataInf> GetHashiraKataInf(WsPrintTypeBetsuFlgInf prm);

        /// <summary>
        /// Returns UdtMemoryBukenInf, the same row type as GetMemoryFormulaCopyData in
        /// IG100_MemoryFormulaCopy, but from a WsPrintTypeBetsuFlgInf request.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtMemoryBukenInf> GetMemoryBukenInf(WsPrintTypeBetsuFlgInf prm);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        WsShiageKeisanOption GetShiageKeisanOption(WsQueryBukenBase prm);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        WsTateguShukeiOption GetTateguShukeiOption(WsQueryBukenBase prm);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtTateguShukeiInf> GetTateguShukeiPrintList(WsPrintTypeBetsuFlgInf typeBetsuFlgInf);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtTateguMawariKikakuInf> GetTateguMawariKikakuList(WsPrintTypeBetsuFlgInf typeBetsuFlgInf);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        WsBuiShukeiOption GetBuiShukeiOption(WsQueryBukenBase bukenBase);
    }
}
