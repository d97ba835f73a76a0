/*
 * Provides three POST reads. GetBuiBetsuHeyaKikaku takes and returns
 * WsQueryBuiBetsuHeyaShukeiKikaku. The other two both return UdtKamokuBetsuShukeiInf sequences
 * from a WsQueryBukenBase and differ only by operation name.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.DataObject.WebService;

namespace K_FN_SERVER
{
    /// <summary>R100_CompassExport インターフェース定義</summary>
    [ServiceContract]
    public interface IR100_CompassExport
    {
        [OperationContract]
        [WebInvoke(Method = "POST")]
        WsQueryBuiBetsuHeyaShukeiKikaku GetBuiBetsuHeyaKikaku(WsQueryBuiBetsuHeyaShukeiKikaku ws);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtKamokuBetsuShukeiInf> GetKamokuBetsuKaiShukei(WsQueryBukenBase ws);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtKamokuBetsuShukeiInf> GetKamokubetsuData(WsQueryBukenBase ws);
    }
}
