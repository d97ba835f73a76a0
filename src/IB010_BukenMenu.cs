/*
 * Exposes seven WCF operations as HTTP POST endpoints through WebInvoke. Each takes exactly one
 * request value, and most return a serialized result object. ClearMasterHaita and DeleteFolder
 * return nothing. GetBukenList and ClearMasterHaita both take WsBukenListKey, so a caller can pass
 * the same key object to both.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace K_FN_SERVER
{
    /// <summary>B010_BukenMenu インターフェース定義</summary>
    [ServiceContract]
    public interface IB010_BukenMenu
    {
        /// <summary>
        /// With the default bare body style, a WebInvoke operation may take only one body
        /// parameter. Adding a second parameter to any operation here would require a wrapped body
        /// style. With no UriTemplate set, the method name becomes the URL path, so renaming an
        /// operation changes the address that clients post to.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        IList<K_FN_COMMON_LIB.DataObject.UserDataType.UdtBukenInf> GetBukenList(K_FN_COMMON_LIB.DataObject.WebService.WsBukenListKey wsBukenListKey);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        void ClearMasterHaita(K_FN_COMMON_LIB.DataObject.WebService.WsBukenListKey dbInfo);

        /// <summary>
        /// The folder path arrives as a plain string body rather than inside a data object.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        void DeleteFolder(string folderPath);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        K_FN_COMMON_LIB.DataObject.WebService.WsBukenMenuInit GetDataFolder(string instanceName);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        K_FN_COMMON_LIB.DataObject.UserDataType.UdtDataCapacity ReadHDDVolume(K_FN_COMMON_LIB.DataObject.DObject.DObjDBConnectionInfo prm);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        K_COLLECTION_COMMON_LIB.DataObject.WebService.FN.Revision2_0_1.WsFNCollection ReadCollectionBukenRecords(K_FN_COMMON_LIB.DataObject.WebService.WsBukenOperationInf prm);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        K_FN_COMMON_LIB.DataObject.UserDataType.UdtStringInf GetSqlServerVersion(K_FN_COMMON_LIB.DataObject.WebService.WsQueryKihon dbInfo);
    }
}
