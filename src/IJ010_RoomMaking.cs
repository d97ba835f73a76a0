using System.ServiceModel;
using System.ServiceModel.Web;
using K_FN_COMMON_LIB.DataObject.WebService;

namespace K_FN_SERVER
{
    /// <summary>
    /// K-FN_SERVER
    /// 部屋作成インターフェース定義
    /// </summary>
    [ServiceContract]
    public interface IJ010_RoomMaking
    {
        /// <summary>
        /// 部屋作成処理
        /// </summary>
        /// <param name="request">パラメータ</param>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        void CreateShiageHeya(WsShiageHeyaCreateInf request);
    }
}
