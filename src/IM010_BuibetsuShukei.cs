using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.DataObject.WebService;

namespace K_FN_SERVER
{
    /// <summary>M010_BuibetsuShukei インターフェース定義</summary>
    [ServiceContract]
    public interface IM010_BuibetsuShukei
    {
        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtNaigaiShiageKbnInf> GetNaigaiShiageList(WsQueryNaigaiShiageList ws);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        WsBuibetsuTateYokoData GetBuibetsuData(WsBuibetsuTateYokoData ws);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        void UpdateBuibetsuData(WsBuibetsuTateYokoData ws);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        UdtBoolInf Gaiyo3KamokuKakunin(WsQueryBukenBase ws);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        void UpdateHeyaKasho(WsBuibetsuTateInf ws);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        void DeleteShiageList(WsBuibetsuTateYokoData ws);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        void MergeShiageList(WsBuibetsuTateYokoData ws);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        WsQueryShiageHiroiInfoResult MoveShukeiSuryo(WsBuibetsuTateYokoData ws);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        void ReplaceYokojikuNo(WsBuibetsuTateYokoData ws);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        void SortBuiShiageCode(WsBuibetsuTateYokoData ws);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        void UpdateOutputOrder(WsBuibetsuTateYokoData ws);

        [OperationContract]
        [WebInvoke(Method = "POST")]
        void WriteBuibetsuShiageRoom(WsQueryShiageRoomListWrite ws);
    }
}
