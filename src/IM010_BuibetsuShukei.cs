using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;

using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.DataObject.WebService;


namespace K_FN_SERVER
{
    /// <summary>
    /// K-FN_SERVER
    /// 部位別集計インターフェース定義
    /// </summary>
    [ServiceContract]
    public interface IM010_BuibetsuShukei
    {
        /// <summary>
        /// 内外資材区分を取得する
        /// </summary>
        /// <param name="ws">物件情報</param>
        /// <returns>内外資材区分のリスト(すでに順に並んだリスト)</returns>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtNaigaiShiageKbnInf> GetNaigaiShiageList(WsQueryNaigaiShiageList ws);

        /// <summary>
        /// 指定した物件に対して管理区分が指定したものの部位別上げリスト・部位別製品リストを返す
        /// </summary>
        /// <param name="ws"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        WsBuibetsuTateYokoData GetBuibetsuData(WsBuibetsuTateYokoData ws);

        /// <summary>
        /// 部位別上げリスト・部位別製品リストの挿入・更新・削除
        /// </summary>
        /// <param name="ws"></param>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        void UpdateBuibetsuData(WsBuibetsuTateYokoData ws);

        /// <summary>
        /// ３階亜科書の品番常用確認
        /// </summary>
        /// <param name="ws"></param>
        /// <returns></returns>
        [WebInvoke(Method = "POST")]
        [OperationContract]
        UdtBoolInf Gaiyo3KamokuKakunin(WsQueryBukenBase ws);

        /// <summary>
        /// 名義部屋名・登録区分情報更新
        /// </summary>
        /// <param name="ws"></param>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        void UpdateHeyaKasho(WsBuibetsuTateInf ws);

        /// <summary>
        /// 上げリスト削除
        /// </summary>
        /// <param name="ws"></param>
        [WebInvoke(Method = "POST")]
        [OperationContract]
        void DeleteShiageList(WsBuibetsuTateYokoData ws);

        /// <summary>
        /// 上げリスト統合
        /// </summary>
        /// <param name="ws"></param>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        void MergeShiageList(WsBuibetsuTateYokoData ws);

        /// <summary>
        /// 数量移動
        /// </summary>
        /// <param name="ws"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        WsQueryShiageHiroiInfoResult MoveShukeiSuryo(WsBuibetsuTateYokoData ws);

        /// <summary>
        /// 横軸NO変更
        /// </summary>
        /// <param name="ws"></param>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        void ReplaceYokojikuNo(WsBuibetsuTateYokoData ws);

        /// <summary>
        /// 並び順再調整
        /// </summary>
        /// <param name="ws"></param>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        void SortBuiShiageCode(WsBuibetsuTateYokoData ws);

        /// <summary>
        /// 出力順更新
        /// </summary>
        /// <param name="ws"></param>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        void UpdateOutputOrder(WsBuibetsuTateYokoData ws);

        /// <summary>
        /// 部位別上げ部屋の登録並び順と使用区分を設定
        /// </summary>
        /// <param name="ws"></param>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        void WriteBuibetsuShiageRoom(WsQueryShiageRoomListWrite ws);
    }
}
