using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using K_FN_COMMON_LIB.DataObject.WebService;
using K_FN_COMMON_LIB.DataObject.UserDataType;

namespace K_FN_SERVER
{
    /// <summary>
    /// K-FN_SERVER
    /// 上げ部屋リストインターフェース定義
    /// </summary>
    [ServiceContract]
    public interface IG100_ShiageRoomList
    {
        /// <summary>
        /// 上げ部屋リストサービス
        /// </summary>
        /// <param name="shiageRoomList">検索するキーの引数</param>
        /// <returns>上げ部屋のリスト</returns>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtShiageHeyaInf> GetShiageRoomList(WsQueryShiageRoomList shiageRoomList);
    }
}
