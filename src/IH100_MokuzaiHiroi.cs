using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using K_FN_COMMON_LIB.DataObject.WebService;
using K_FN_COMMON_LIB.DataObject.UserDataType;

namespace K_FN_SERVER
{
    /// <summary>
    /// K-FN_SERVER 木材広域設定インターフェース定義
    /// </summary>
    [ServiceContract]
    public interface IH100_MokuzaiHiroi
    {
        /// <summary>
        /// 木材部屋を取得する
        /// </summary>
        /// <param name="ws"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        WsMokuzaiHeyaInf GetMokuzaiHeyaInf(WsMokuzaiHeyaKey ws);

        /// <summary>
        /// 木材広域の検索をする
        /// </summary>
        /// <param name="ws">木材広域情報(プライマリキーの項目のみ)</param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        WsMokuzaiHiroiInf GetMokuzaiHiroiInf(WsMokuzaiHiroiInf ws);

        /// <summary>
        /// 木材広域の一覧を取得する
        /// </summary>
        /// <param name="ws"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<WsMokuzaiHiroiInf> GetMokuzaiHiroiList(WsNumericList ws);

        /// <summary>
        ///  木材広域情報更新
        /// </summary>
        /// <param name="ws"></param>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtMokuzaiHeyaTreeInf> UpdateMokuzaiHiroiInf(WsMokuzaiHiroiInf ws);

        /// <summary>
        /// 木材部屋排他情報クリア
        /// </summary>
        /// <param name="ws"></param>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        void MokuzaiHeyaHaitaClear(WsNumericList ws);

        /// <summary>
        /// 木材部屋並び順更新
        /// </summary>
        /// <param name="ws"></param>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        void UpdateMokuzaiHeyaNarabiJun(WsMokuzaiHeyaKey ws);

        /// <summary>
        ///  部屋別集計(木材部屋-製材情報のクリア)
        /// </summary>
        /// <param name="ws"></param>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        void UpdateMokuzaiSaimokuClear(WsMokuzaiSaimokuClearInf ws);

        /// <summary>
        /// 木材広域情報取得
        /// </summary>
        /// <param name="ws">履歴番号が設定されたもの</param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        WsMokuzaiHiroiInf GetMokuzaiHiroiData(WsMokuzaiHiroiInf ws);

        /// <summary>
        /// 木材広域関連情報取得
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        WsMokuzaiHiroiCommonData GetMokuzaiHiroiCommonData(WsMokuzaiHiroiCommonData request);
    }
}
