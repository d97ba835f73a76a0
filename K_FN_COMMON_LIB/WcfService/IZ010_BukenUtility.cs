/*
 * A WCF service contract for database operations, mostly on Buken databases. These cover creating,
 * copying, moving, renaming, deleting, compressing, restoring, repairing and listing them, and
 * moving their binary data. Each of its 21 operations is a POST with the WebInvoke defaults, so
 * each is addressed by its method name and uses a bare message body. A bare body allows one
 * parameter, which is why every operation takes exactly one. None is marked one-way, so the caller
 * of a void operation still waits for the reply or a fault.
 */
using K_FN_COMMON_LIB.Constant;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.ServiceModel;
using System.ServiceModel.Web;
using K_FN_COMMON_LIB.DataObject.DObject;
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.DataObject.ViewModel;
using K_FN_COMMON_LIB.DataObject.WebService;

namespace K_FN_COMMON_LIB.WcfService
{
    /// <summary>Z010_BukenUtility インターフェース定義</summary>
    [ServiceContract]
    public interface IZ010_BukenUtility
    {
        /// <summary>
        /// Most operations take WsBukenOperationInf. CompressionBukenDB, RunBcpOutPutCommand,
        /// SendBukenBinaryData and downloadBinaryData take WsBukenOperationInfSplit instead.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        void CreateBukenDB(K_FN_COMMON_LIB.DataObject.WebService.WsBukenOperationInf ws);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        void CopyBukenDB(K_FN_COMMON_LIB.DataObject.WebService.WsBukenOperationInf ws);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        void MoveBukenDB(K_FN_COMMON_LIB.DataObject.WebService.WsBukenOperationInf ws);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        void DeleteBukenDB(K_FN_COMMON_LIB.DataObject.WebService.WsBukenOperationInf ws);

        /// <summary>
        /// Returns raw bytes, while CompressionBukenDBSplit below takes only a temp file path
        /// string and returns a WsCompressionBukenDBSplitInf.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        byte[] CompressionBukenDB(K_FN_COMMON_LIB.DataObject.WebService.WsBukenOperationInfSplit ws);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        WsCompressionBukenDBSplitInf CompressionBukenDBSplit(string tempFilePath);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        void ReadCompression(K_FN_COMMON_LIB.DataObject.WebService.WsBukenOperationInf ws);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        void SaveDataRestore(K_FN_COMMON_LIB.DataObject.WebService.WsBukenOperationInf ws);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        void RepairBuken(K_FN_COMMON_LIB.DataObject.WebService.WsBukenOperationInf ws);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        void RepairMaster(K_FN_COMMON_LIB.DataObject.WebService.WsBukenOperationInf ws);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        void CreateBukenDBV8(K_FN_COMMON_LIB.DataObject.WebService.WsBukenOperationInf ws);

        /// <summary>
        /// Takes a DObjDBConnectionInfo directly rather than a request wrapped in WsQueryKihon.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtMstBukenKanriInf> GetBukenKanriInf(DObjDBConnectionInfo con);

        /// <summary>
        /// The path is sent as a bare string, and the result is also a string rather than a
        /// DateTime.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        string GetMDFUpdDateTime(string bukenMdfPath);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        void RenameBukenDB(K_FN_COMMON_LIB.DataObject.WebService.WsBukenOperationInf ws);

        /// <summary>
        /// ReadDBName and ReadBukenDBName both take only an instance name; this one returns
        /// code/name pairs keyed by CHECK_DB_SHUBETSU, and the other returns tree nodes.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<VmCodeNamePair<FnCommonConstant.CHECK_DB_SHUBETSU, string>> ReadDBName(string instanceName);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<VmTreeData> ReadBukenDBName(string instanceName);

        /// <summary>
        /// The only operation that takes a WsIFCRegist.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        void CreateBukenDBIfc(WsIFCRegist ws);

        /// <summary>
        /// RunBcpOutPutCommand returns bytes for a Split request, whereas RunBcpInPutCommand takes
        /// the plain WsBukenOperationInf and returns nothing.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        byte[] RunBcpOutPutCommand(K_FN_COMMON_LIB.DataObject.WebService.WsBukenOperationInfSplit ws);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        void RunBcpInPutCommand(K_FN_COMMON_LIB.DataObject.WebService.WsBukenOperationInf ws);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        void SendBukenBinaryData(K_FN_COMMON_LIB.DataObject.WebService.WsBukenOperationInfSplit ws);

        /// <summary>
        /// Takes and returns the same WsBukenOperationInfSplit type; its lower-case method name is
        /// also its operation name and default path.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        WsBukenOperationInfSplit downloadBinaryData(WsBukenOperationInfSplit ws);
    }
}
