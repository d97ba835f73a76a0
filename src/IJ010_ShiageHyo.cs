using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using K_FN_COMMON_LIB.DataObject.WebService;
using K_FN_COMMON_LIB.DataObject.UserDataType;

namespace K_FN_SERVER
{
    /// <summary>
    /// K-FN_SERVER
    /// 上げ表管理インターフェース定義
    /// </summary>
    [ServiceContract]
    public interface IJ010_ShiageHyo
    {
        /// <summary>
        /// 上げ表テーブルからすべて取得処理
        /// </summary>
        /// <param name="request">パラメータ</param>
        /// <returns>上げ表のリスト</returns>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtShiageHeyaTeikeiInf> ReadShiageHeyaTeikeiList(WsShiageHeyaTeikeiList request);

        /// <summary>
        /// 上げ表テーブルへ帖情報を書き込む処理
        /// </summary>
        /// <param name="request">上げ表登録に必要なパラメータ</param>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        void WriteShiageHeyaTeikei(WsShiageHeyaCreateInf request);

        /// <summary>
        /// 上げ表テーブルから件数を取得する処理
        /// </summary>
        /// <param name="request">上げ表登録に必要なパラメータ</param>
        /// <returns>件数を格納したデータ</returns>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        UdtRecordCount ReadShiageHeyaDoitsuHeyaCheck(WsShiageHeyaCreateInf request);
    }
}
