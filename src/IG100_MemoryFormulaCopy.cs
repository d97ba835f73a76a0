/*
 * Provides two POST reads. One returns UdtMemoryCopyInf rows for a WsQueryMemoryFormulaCopyList,
 * and the other returns UdtMemoryBukenInf rows for a WsQueryMemoryFormulaCopyData.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.DataObject.WebService;

namespace K_FN_SERVER
{
    /// <summary>G100_MemoryFormulaCopy インターフェース定義</summary>
    [ServiceContract]
    public interface IG100_MemoryFormulaCopy
    {
        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtMemoryCopyInf> GetMemoryFormulaCopyList(WsQueryMemoryFormulaCopyList copyList);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtMemoryBukenInf> GetMemoryFormulaCopyData(WsQueryMemoryFormulaCopyData copyData);
    }
}
