/*
 * Lists eight POST operations. Six read sequences for a WsQueryBukenBase query, WritePrintInf
 * stores a WsPrintInf, and CheckExistsBuken takes a WsQueryBukenBase and returns nothing.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.DataObject.WebService;

namespace K_FN_SERVER
{
    /// <summary>P010_PrintChohyo インターフェース定義</summary>
    [ServiceContract]
    public interface IP010_PrintChohyo
    {
        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtPrintInf> ReadChoHyoOutputShijiList(WsQueryBukenBase bukenBase);

        /// <summary>
        /// ReadPrintJunSetei and ReadIshikiPrintJunSetei share both request and result types. They
        /// differ only by operation name and therefore by URL.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtPrintJunSeteiInf> ReadPrintJunSetei(WsQueryBukenBase bukenBase);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtPrintJunSeteiInf> ReadIshikiPrintJunSetei(WsQueryBukenBase bukenBase);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtChoHyoOutputShijHeyaKaiInf> ReadChoHyoOutputShijHeyaKaiList(WsQueryBukenBase bukenBase);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtKamokuKagamiInf> ReadKamokuKagamiList(WsQueryBukenBase bukenBase);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtKamokuKaiKagamiInf> ReadKamokuKaiKagamiList(WsQueryBukenBase bukenBase);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        void WritePrintInf(WsPrintInf printInf);

        /// <summary>
        /// Because the return type is void, the check's outcome reaches the caller only as a normal
        /// reply or a fault.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        void CheckExistsBuken(WsQueryBukenBase request);
    }
}
