/*
 * Exposes one POST operation that takes a WsSaimokuCopyInf and reports its outcome as a bool.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using K_FN_COMMON_LIB.DataObject.WebService;

namespace K_FN_SERVER
{
    /// <summary>E010_CopySaimoku インターフェース定義</summary>
    [ServiceContract]
    public interface IE010_CopySaimoku
    {
        [OperationContract]
        [WebInvoke(Method = "POST")]
        bool WriteSaimokuCopyInf(WsSaimokuCopyInf saimokuCopyInf);
    }
}
