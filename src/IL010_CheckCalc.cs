using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;

using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.DataObject.WebService;



namespace K_FN_SERVER
{
    /// <summary>
    /// K-FN_SERVER
    /// チェック計算インターフェース定義
    /// </summary>
    [ServiceContract]
    public interface IL010_CheckCalc
    {
        /// <summary>
        /// エラー情報を登録する
        /// </summary>
        /// <param name="request">WsWriteErrInfo</param>
        /// <returns>bool</returns>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        bool SetErrorInfo(WsWriteErrInfo request);

        /// <summary>
        /// エラー情報を登録する
        /// </summary>
        /// <param name="request">WsWriteErrInfo</param>
        /// <returns>bool</returns>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        bool WriteErrorData(WsWriteErrInfo request);

        /// <summary>
        /// 概要から３階亜科書区分の取得
        /// </summary>
        /// <param name="pmBukenBase">物件検索用情報</param>
        /// <returns>3階のフラグ</returns>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        bool GetGaiyo3Kamoku(WsQueryBukenBase pmBukenBase);

        /// <summary>
        /// 証明書エラー情報を取得
        /// </summary>
        /// <param name="pmBukenBase">物件検索用情報</param>
        /// <returns>証明書を表示するか否かの区分</returns>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtProofErrorInf> GetProofError(WsQueryBukenBase pmBukenBase);

        /// <summary>
        /// チェック計算前処理を呼び出す
        /// </summary>
        /// <param name="ws"></param>
        [WebInvoke(Method = "POST")]
        [OperationContract]
        void PreCalculatingProcess(WsQueryBukenBase ws);

        /// <summary>
        /// チェック計算用ダミー上げ広域情報作成
        /// </summary>
        /// <param name="ws">WsQueryBukenBase</param>
        /// <returns>int?</returns>
        [WebInvoke(Method = "POST")]
        [OperationContract]
        int? CreateDummyHiroiData(WsQueryBukenBase ws);

        /// <summary>
        /// ダミー上げ広域を削除する
        ///
        ///概要
        ///ダミー上げ広域（履歴番号 = 999999999）及び部位明細情報を削除する。
        ///チェック計算のエラー発生時及びチェック計算の終了時に使用する。
        /// </summary>
        /// <param name="ws">WsQueryBukenBase</param>
        [WebInvoke(Method = "POST")]
        [OperationContract]
        void DeleteDummyHiroiData(WsQueryBukenBase ws);

        /// <summary>
        /// チェック計算初期化処理
        /// </summary>
        /// <param name="ws">WsCalcInitial</param>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        int? InitializeCalculatingProcess(WsCalcInitial ws);

        /// <summary>
        /// 概要チェック
        /// </summary>
        /// <param name="ws">WsCheckInf</param>
        /// <returns>int?</returns>
        [WebInvoke(Method = "POST")]
        [OperationContract]
        int? CheckGaiyo(WsCheckInf ws);

        /// <summary>
        /// 建具　チェック
        /// </summary>
        /// <param name="ws">WsCheckInf</param>
        /// <returns>int?</returns>
        [WebInvoke(Method = "POST")]
        [OperationContract]
        int? CheckTategu(WsCheckInf ws);

        /// <summary>
        /// 上げ広域リストチェック
        /// </summary>
        /// <param name="ws">WsCheckInf</param>
        /// <returns>int?</returns>
        [WebInvoke(Method = "POST")]
        [OperationContract]
        int? CheckShiageList(WsCheckInf ws);

        /// <summary>
        /// 上げ広域部屋D1以降をチェック
        /// </summary>
        /// <param name="ws"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        int? CheckShiageHeyaD1(WsCheckInf ws);

        /// <summary>
        /// 木材部屋情報(E1以降）のチェック
        /// </summary>
        /// <param name="ws">WsCheckInf</param>
        /// <returns></returns>
        [WebInvoke(Method = "POST")]
        [OperationContract]
        int? CheckMokuzaiHeyaE1(WsCheckInf ws);

        /// <summary>
        /// 木材広域チェック
        /// </summary>
        /// <param name="ws"></param>
        /// <returns></returns>
        [WebInvoke(Method = "POST")]
        [OperationContract]
        int? CheckMokuzaiHiroiE9(WsCheckInf ws);

        /// <summary>
        /// 材料チェック
        /// </summary>
        /// <param name="ws"></param>
        /// <returns></returns>
        [WebInvoke(Method = "POST")]
        [OperationContract]
        int? CheckSaimoku(WsCheckInf ws);

        /// <summary>
        /// 木材広域を書き込む
        /// </summary>
        /// <param name="ws"> 木材広域情報 </param>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        void WriteMokuzaiData(WsMokuzaiHiroiInf ws);

        /// <summary>
        /// 上げ広域書込
        /// </summary>
        /// <param name="ws"></param>
        [WebInvoke(Method = "POST")]
        [OperationContract]
        void WriteShiageData(WsQueryShiageHiroiEditedWrite ws);

        /// <summary>
        /// WsQueryBukenBaseを引数にとって、上げ広域を取得する(SELECT物件図面情報取)
        /// </summary>
        /// <param name="ws"></param>
        /// <returns></returns>
        [WebInvoke(Method = "POST")]
        [OperationContract]
        IEnumerable<UdtShiageHeyaInf> GetShiageHiroiData(WsQueryBukenBase ws);

        /// <summary>
        /// 上げ広域明細部情報のすべてを返す
        /// </summary>
        /// <param name="ws"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        WsQueryShiageHiroiInfoResult GetShiageHiroiMeisai(WsQueryBukenBase ws);

        /// <summary>
        /// 上げ広域テーブルの上げ部屋情報を検索して上げ広域の検索と同じ型に変えて返す
        /// </summary>
        /// <param name="ws"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        WsQueryShiageHiroiInfoResult GetShiageHiroi(WsQueryShiageHiroiInfo ws);

        /// <summary>
        /// 上げ広域明細部情報を指定と同じ型で返す
        /// </summary>
        /// <param name="ws"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtShiageHiroiInf> GetShiageHiroiShiteiMeisai(WsQueryShiageHiroiInfo ws);

        /// <summary>
        /// 棟下にあるその他情報を検索して上げ広域の検索と同じ型に変えて返す。
        /// </summary>
        /// <param name="ws"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        WsQueryShiageHiroiInfoResult GetShiageHiroiOther(WsQueryShiageHiroiInfo ws);

        /// <summary>
        /// 集計データの作成
        /// </summary>
        /// <param name="ws">WsQueryBukenBase</param>
        /// <returns>WsStringData</returns>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        WsStringData CreateShukeiData(WsQueryBukenBase ws);

        /// <summary>
        /// 科目集計
        /// </summary>
        /// <param name="ws">パラメータ</param>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        void KamokubetsuShukei(WsCheckInf ws);

        /// <summary>
        /// 階別科目集計
        /// </summary>
        /// <param name="ws">パラメータ</param>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        void KaibetsuKamokubetsuShukei(WsCheckInf ws);

        /// <summary>
        /// 部位別集計
        /// </summary>
        /// <param name="ws">WsQueryBukenBase</param>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        void BuibetsuShukei(WsQueryBukenBase ws);

        /// <summary>
        /// 部位別資料取扱い
        /// </summary>
        /// <param name="ws">WsQueryBukenBase</param>
        [WebInvoke(Method = "POST")]
        [OperationContract]
        void BuibetsuShiryo(WsQueryBukenBase ws);

        /// <summary>
        /// ファイル情報テーブルを更新する
        /// </summary>
        /// <param name="ws">パラメータ</param>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        void UpdateFileInf(WsVersionInf ws);

        /// <summary>
        /// 編集チェック
        /// </summary>
        /// <param name="ws">WsComOption</param>
        [WebInvoke(Method = "POST")]
        [OperationContract]
        void WriteEditCheck(WsComOption ws);

        /// <summary>
        /// E_HIROIをクリアする
        /// </summary>
        /// <param name="ws">WsQueryBukenBase</param>
        [WebInvoke(Method = "POST")]
        [OperationContract]
        void ClearEditCheckHiroi(WsQueryBukenBase ws);

        /// <summary>
        /// SHUKEIのクリア処理とID採番
        /// </summary>
        [WebInvoke(Method = "POST")]
        [OperationContract]
        void TruncateShukeiTbl(WsComOption ws);

        ///<summary>
        /// 実行前のエラーファイル検索
        ///</summary>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtMstErrInf> GetErrorFileList(WsQueryKihon ws);

        /// <summary>
        /// T_SEQ_KAI_KOSEIに入っている地下有フラグの更新
        /// </summary>
        [WebInvoke(Method = "POST")]
        [OperationContract]
        bool WriteKaiKosei(WsCalcInitial ws);

        /// <summary>
        /// AUTO_BUIの指示部材連番の書き込み
        /// </summary>
        [WebInvoke(Method = "POST")]
        [OperationContract]
        bool WriteShiageSeq(WsQueryShiageHiroiEditedWrite ws);

        /// <summary>
        /// T_MEMORY_zzの更新
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        bool WriteTateguSeq(WsTateguCheckCalcResult ws);

        /// <summary>
        /// T_SEQ_MOKUZAI_HIROIの更新
        /// </summary>
        [WebInvoke(Method = "POST")]
        [OperationContract]
        bool WriteMokuzaiSeq(WsMokuzaiHiroiInf ws);

        /// <summary>
        /// Operation on the check-calculation contract, called with HTTP POST and taking the
        /// property key as its only parameter. With no UriTemplate, the address is the method name,
        /// so renaming it changes the URL every client posts to. The default body style is bare,
        /// which allows only one body parameter; a second one would need a wrapped body style. The
        /// bool result goes back in the response body, as with the other Write*Seq operations
        /// above.
        /// </summary>
        [WebInvoke(Method = "POST")]
        [OperationContract]
        bool WriteD9CorrectEdaNo(WsQueryBukenBase ws);
    }
}
