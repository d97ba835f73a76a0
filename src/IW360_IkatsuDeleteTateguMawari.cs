/*
 * Declares a WCF contract with one POST operation, WriteTateguMawariIkatsu, which takes a
 * WsTateguMawariBatchDelete as its whole request body and returns nothing.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using K_FN_COMMON_LIB.DataObject.WebService;

namespace K_FN_SERVER
{
    /// <summary>W360_IkatsuDeleteTateguMawari インターフェース定義</summary>
    [ServiceContract]
    public interface IW360_IkatsuDeleteTateguMawari
    {
        [OperationContract]
        [WebInvoke(Method = "POST")]
        void WriteTateguMawariIkatsu(WsTateguMawariBatchDelete wsTateguMawariBatchDelete);
    }
}
