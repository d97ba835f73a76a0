using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.DataObject.WebService;

namespace K_FN_SERVER
{
    /// <summary>
    /// K-FN_SERVER
    /// 上げ広域設定インターフェース定義
    /// </summary>
    [ServiceContract]
    public interface IG100_ShiageHiroi
    {
        /// <summary>
        /// 上げ部屋データ取得処理
        /// </summary>
        /// <param name="query">WsQueryShiageRoomInfo</param>
        /// <returns>WsQueryShiageRoomInfoResult</returns>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        WsQueryShiageRoomInfoResult GetShiageRoomData(WsQueryShiageRoomInfo query);

        /// <summary>
        /// 上げ広域取得処理
        /// </summary>
        /// <param name="query">WsQueryShiageHiroiInfo</param>
        /// <returns>WsQueryShiageHiroiInfoResult</returns>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        WsQueryShiageHiroiInfoResult GetShiageHiroiData(WsQueryShiageHiroiInfo query);

        /// <summary>
        /// 新規部屋NO取得処理
        /// </summary>
        /// <param name="query">WsQueryShiageHiroiNewRoomNo</param>
        /// <returns>int? </returns>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        int? GetNewRoomNo(WsQueryShiageHiroiNewRoomNo query);

        /// <summary>
        /// 新規部屋上げコード取得処理
        /// </summary>
        /// <param name="query">WsQueryShiageHiroiNewShiageCode</param>
        /// <returns>IEnumerable<UdtBuiShiage></returns>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtBuiShiage> GetNewShiageCode(WsQueryShiageHiroiNewShiageCode query);

        /// <summary>
        /// 上げリストの明細情報を取得するためのサービス
        /// </summary>
        /// <param name="query">明細情報を取得するためのパラメータ</param>
        /// <returns>取得した明細情報</returns>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        WsQueryShiageHiroiExistPartsListResult GetShiageListExistPartsData(WsQueryShiageHiroiExistPartsList query);

        /// <summary>
        /// メモリ式マスタ取得処理
        /// </summary>
        /// <param name="query">WsQueryBukenBase</param>
        /// <returns>IEnumerable<UdtMstMemoryShikiInf></returns>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtMstMemoryShikiInf> GetMemoryFormulaMaster(WsQueryBukenBase query);

        ///<summary>
        ///建具本体リストのデータを取得するサービス
        ///</summary>
        ///<param name="query">WsQueryBukenBase</param>
        ///<returns>建具本体リストのデータ</returns>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtTateguHontaiInf> GetTateguHontaiList(WsQueryBukenBase query);

        /// <summary>
        /// 上げリスト登録
        /// </summary>
        /// <param name="query">WsQueryShiageRoomListWrite</param>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        void WriteRoomListData(WsQueryShiageRoomListWrite query);

        /// <summary>
        /// 上げ広域書込処理
        /// </summary>
        /// <param name="query">WsQueryShiageHiroiEditedWrite</param>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        WsQueryShiageHiroiEditedWriteResult WriteShiageHiroiData(WsQueryShiageHiroiEditedWrite query);

        /// <summary>
        /// 上げ部屋並び順変更
        /// </summary>
        /// <param name="query">WsQueryShiageRoomListSort</param>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        void SortShiageRoomList(WsQueryShiageRoomListSort query);

        /// <summary>
        /// SHOT
        /// </summary>
        /// <param name="query">WsWriteShiageHiroiShotData</param>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        int? WriteShotData(WsWriteShiageHiroiShotData query);

        /// <summary>
        /// 上げリスト再整理処理
        /// </summary>
        /// <param name="query">WsReWriteShiageHiroiShiageList</param>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        void ReWriteShiageListData(WsReWriteShiageHiroiShiageList query);

        /// <summary>
        /// 上げ広域登録処理
        /// </summary>
        /// <param name="query">WsQueryBukenBase</param>
        /// <returns>WsQueryShiageHiroiAutoBuiSettingResult</returns>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        WsQueryShiageHiroiAutoBuiSettingResult GetAutoBuiSetting(WsQueryBukenBase query);

        /// <summary>
        /// 上げ部屋リストの付箋を更新する
        /// </summary>
        /// <param name="query">WsUpdateShiageHiroiRoomListFusen</param>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        void UpdateShiageRoomListFusen(WsUpdateShiageHiroiRoomListFusen query);

        /// <summary>
        /// 上げタイプリンク情報を取得する
        /// </summary>
        /// <param name="query"></param>
        [WebInvoke(Method = "POST")]
        [OperationContract]
        IEnumerable<UdtShiageTypeLinkInf> GetShiageTypeLink(WsQueryBukenBase query);

        /// <summary>
        /// 物件フォルダ下の「FN_SHOT」のパスを取得する
        /// </summary>
        /// <param name="query">WsQueryBukenBase</param>
        /// <returns>string strSystemFolderFnShot</returns>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        string GetSystemFolderFnShot(WsQueryBukenBase query);

        /// <summary>
        /// 増減データ取得
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        WsShiageHiroiFluctuationData GetFluctuationData(WsShiageHiroiFluctuationData query);

        /// <summary>
        /// 物件全体の上げ広域取得
        /// </summary>
        /// <param name="bukenBase"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtShiageHiroiInf> GetAllShiageHiroiData(WsQueryBukenBase bukenBase);

        /// <summary>
        /// 引数に指定した物件フォルダのパスの「FN_SHOT」フォルダの存在チェック
        /// </summary>
        /// <param name="path">物件上げ広域パス</param>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        void ExistShotFolder(string path);

        /// <summary>
        /// FN_SHOT上げ広域部屋XMLのデシリアライズ
        /// </summary>
        /// <param name="strXmlFullName">XMLのフルパス(_DSHOT_HYHIROI.FD3ファイルのフルパス)</param>
        /// <returns></returns>
        [WebInvoke(Method = "POST")]
        [OperationContract]
        IEnumerable<UdtShiageHeyaInf> GetShiageHeyaDeserialize(string strXmlFullName);

        /// <summary>
        /// FN_SHOT上げ広域XMLのデシリアライズ
        /// </summary>
        /// <param name="strFile">XMLのフルパス(_DSHOT_HYHIROI.FD2ファイルのフルパス)</param>
        /// <returns></returns>
        [WebInvoke(Method = "POST")]
        [OperationContract]
        IEnumerable<UdtShiageHiroiInf> GetHiroiDeserialize(string strFile);

        /// <summary>
        /// SHOTのデシリアライズ
        /// </summary>
        /// <param name="strFile"></param>
        /// <returns></returns>
        [WebInvoke(Method = "POST")]
        [OperationContract]
        IEnumerable<UdtShotInf> GetShotDeserialize(string strFile);

        ///<summary>
        /// SHOT座標XMLのデシリアライズ
        ///</summary>
        ///<param name="strFile">XMLのフルパス(_DSHOT_[XY]ZHYO.FD2ファイルのフルパス)</param>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        IEnumerable<UdtShotZahyoInf> GetShotZahyoDeserialize(string strFile);

        ///<summary>
        /// SHOT金具XMLのデシリアライズ
        ///</summary>
        ///<param name="strFile">XMLのフルパス(_DSHOT_[XY]KKGHYO.FD2ファイルのフルパス)</param>
        [WebInvoke(Method = "POST")]
        [OperationContract]
        IEnumerable<UdtShotKonkyoInf> GetShotKonkyoDeserialize(string strFile);

        ///<summary>
        /// 金具要素の枝番を整理する
        ///</summary>
        [WebInvoke(Method = "POST")]
        [OperationContract]
        void setDbgShotKonkyoEdaRenumber(WsShotKonkyoSerialize ws);

        /// <summary>
        /// 引数に指定した物件フォルダのパスに「FN_SHOT」フォルダを作成する
        /// </summary>
        /// <param name="path">物件上げ広域パス</param>
        [WebInvoke(Method = "POST")]
        [OperationContract]
        void CreateShotFolder(string path);

        /// <summary>
        /// 指定したパスと指定した拡張子の配下ファイル存在するか確認し、
        /// ファイル名を返す
        /// </summary>
        /// <param name="ws"></param>
        /// <returns></returns>
        [WebInvoke(Method = "POST")]
        [OperationContract]
        string[] GetAllTargetFileNames(WsTargetFileNames ws);

        /// <summary>
        /// 物件操作情報
        /// </summary>
        /// <param name="ws">WsBukenOperationInfSplit</param>
        [WebInvoke(Method = "POST")]
        [OperationContract]
        void MoveFusezuToFNSHOT(WsBukenOperationInfSplit ws);

        /// <summary>
        /// 物件操作情報
        /// </summary>
        /// <param name="ws">WsBukenOperationInfSplit</param>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        void CADMoveFusezuToFNSHOT(WsBukenOperationInfSplit ws);

        /// <summary>
        /// 上げ入力時、必要であれば「_SHOT_SZARM.FDR」をダウンロードする
        /// </summary>
        /// <param name="ws">WsBukenOperationInfSplit</param>
        [WebInvoke(Method = "POST")]
        [OperationContract]
        WsBukenOperationInfSplit DownloadFDRFile(WsBukenOperationInfSplit ws);

        /// <summary>
        /// 物件下のシステムフォルダのパスを取得する
        /// </summary>
        /// <param name="query">WsQueryBukenBase</param>
        /// <returns>string</returns>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        string GetSystemFolderRSS2(WsQueryBukenBase query);

        /// <summary>
        /// 物件下のシステムフォルダのパスを取得する
        /// </summary>
        /// <param name="query">WsQueryBukenBase</param>
        /// <returns>string</returns>
        [OperationContract]
        [WebInvoke(Method = "POST")]
        string GetSystemFolderRSS(WsQueryBukenBase query);
    }
}
