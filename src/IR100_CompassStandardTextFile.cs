/*
 * Reads a single UdtMstCompassOptionInf for a WsQueryBukenBase. Writes through a different type,
 * WsMstCompassOptionInf, and returns nothing.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.DataObject.WebService;

namespace K_FN_SERVER
{
    /// <summary>R100_CompassStandardTextFile インターフェース定義</summary>
    [ServiceContract]
    public interface IR100_CompassStandardTextFile
    {
        [OperationContract]
        [WebInvoke(Method = "POST")]
        UdtMstCompassOptionInf GetCompassOptionInf(WsQueryBukenBase ws);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        void WriteCompassOptionInf(WsMstCompassOptionInf wsCompassOptionInf);
    }
}
