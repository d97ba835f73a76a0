/*
 * Provides web-service operations that check whether a name is free for a new V9 Buken and import
 * a compressed V8 Buken into V9. The import runs as one ordered sequence inside importV8Buken. It
 * resolves the V8 and V9 system folders, extracts the uploaded archive, and attaches the V8
 * database. Next it copies and attaches an empty V9 template database, then runs four transfer
 * procedures in order, carrying over management text from the V8 side files. It finally classifies
 * the result with a check procedure. The temporary archive and the detached V8 files are always
 * cleaned up in a finally block, so every failure path after extraction still releases them.
 */
namespace K_FN_SERVER {
    using K_FN_COMMON_LIB.Constant;
    using K_FN_COMMON_LIB.DataObject.UserDataType;
    using K_FN_COMMON_LIB.DataObject.WebService;
    using K_FN_SERVER.Base;
    using K_FN_SERVER.Utility;
    using K_FN_SERVER_LIB.Constant.Procedure;
    using SYMETEC_COMMON_LIB.Utility;
    using SYMETEC_SERVER_LIB.Constant;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Each public operation ends by calling setStatus and returnResponse from the base class. The
    /// private helpers report success as a bool or a nullable value and never set the status
    /// themselves.
    /// </summary>
    public class R510_InputBukenFile : KFnServiceBase, IR510_InputBukenFile {
        /// <summary>
        /// Extension of the uploaded V8 archive, matched case-insensitively by queryFileInfo when
        /// deleteV8Files removes leftovers.
        /// </summary>
        private const string EXT_COMPRESS_FILE = ".lzh";

        /// <summary>
        /// Marker text that readAllText treats like an empty file, turning it into null.
        /// </summary>
        private const string SPECIAL_NULLVALUE = "Null";

        /// <summary>
        /// Code page used by readAllText for the .001/.002/.003 files, passed to
        /// Encoding.GetEncoding.
        /// </summary>
        private const int CODEPAGE_SHIFT_JIS = 932;

        /// <summary>
        /// The status depends on the procedure result and two folder checks: success means NORMAL.
        /// Otherwise the TYAKKO folder is checked before the REMOVE folder, so a name found in both
        /// yields DUPLICATE_WARNING, and a name found in neither yields DUPLICATE.
        /// </summary>
        public void CheckBukenName(WsQueryBukenEditState request) {

            using (var dataBaseAccess = this.getDataBaseAccess(
                    procedureBase: typeof(ProcedureConstant.CheckBukenName).Name,
                    request.DBConnection.InstanceName,
                    request.DBConnection.UserName,
                    request.DBConnection.Password)) {

                dataBaseAccess.SetParam(
                    paramName: "BUKEN_NM",
                    paramType: SqlDbType.NVarChar,
                    value: request.BukenName);

                dataBaseAccess.ExecProcedure();

                // Only a SUCCESS return value counts as a free name; any other return value falls
                // through to the file-existence checks below.
                if (dataBaseAccess.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS) {
                    this.setStatus(ServiceStatusConstant.R510_CHECK_BUKEN_NAME.NORMAL);

                } else if (DBOperationUtility.ExistsDbFile(
                        request.DBConnection.InstanceName, FnCommonConstant.FOLDER_TYPE.TYAKKO, request.BukenName)) {

                    this.setStatus(ServiceStatusConstant.R510_CHECK_BUKEN_NAME.DUPLICATE_WARNING);

                } else if (DBOperationUtility.ExistsDbFile(
                        request.DBConnection.InstanceName, FnCommonConstant.FOLDER_TYPE.REMOVE, request.BukenName)) {

                    this.setStatus(ServiceStatusConstant.R510_CHECK_BUKEN_NAME.DUPLICATE_REMOVE_BUKEN);

                } else {
                    this.setStatus(ServiceStatusConstant.R510_CHECK_BUKEN_NAME.DUPLICATE);
                }
            }

            // Called after the using block, so the database access is disposed before the response
            // is sent.
            this.returnResponse();
        }

        /// <summary>
        /// In reference mode the response goes back with no status set and nothing is imported.
        /// Otherwise the status comes entirely from importV8Buken.
        /// </summary>
        public void ImportV8Buken(WsV8To9BukenImportInf request) {
            // リファレンスモード時は、何も処理しない
            if (((WsQueryBukenBase)request).DBConnection.IsReferenceModeServer) {
                this.returnResponse();
                return;
            }

            var result = this.importV8Buken(request);

            this.setStatus(result);
            this.returnResponse();
        }

        /*****************************************************************************
         *  V8物件の取込処理
         *****************************************************************************/
        private ServiceStatusConstant.R510_IMPORT_V8_BUKEN importV8Buken(WsV8To9BukenImportInf request) {

            // V8物件フォルダのパスを取得
            var targetDir = SystemFolder.GetSystemFolder(
                                folderType: FnCommonConstant.FOLDER_TYPE.V8_BUKEN,
                                instanceName: request.DBConnection.InstanceName);

            // Both system folders must resolve before anything is extracted; a null here means no
            // folder is configured for this instance.
            if (targetDir == null) {
                // システム設定が間違っているので失敗として返却
                return ServiceStatusConstant.R510_IMPORT_V8_BUKEN.FAILUR;
            }

            // V9物件フォルダのパスを取得
            var outputDir = SystemFolder.GetSystemFolder(
                                folderType: FnCommonConstant.FOLDER_TYPE.BUKEN_FILE,
                                instanceName: request.DBConnection.InstanceName);

            if (outputDir == null) {
                // システム設定が間違っているので失敗として返却
                return ServiceStatusConstant.R510_IMPORT_V8_BUKEN.FAILUR;
            }

            // 一時出力の圧縮ファイル名
            var compressFileName = Path.Combine(
                                        targetDir,
                                        request.V8TempFileName);

            // Guards against a temp file name that escapes the V8 folder after Path.Combine. For
            // example, targetDir "C:\V8" with name "..\x.lzh" resolves to "C:\x.lzh" and is
            // rejected before any extraction.
            if (!this.isInFolder(targetDir, compressFileName)) {
                // V8物件フォルダ外のファイルは対象外として失敗で返却
                return ServiceStatusConstant.R510_IMPORT_V8_BUKEN.FAILUR;
            }

            // V8物件の物件名
            var v8BukenName = Path.GetFileNameWithoutExtension(request.V8FileName);

            // V8物件の物件名⇒V9物件の物件名
            var v9BukenName = this.v8FileNameToBukenName(request.V8FileName);

            // V9物件DBの物件名
            var v9BukenDBName = Properties.Settings.Default.DB_PREFIX + v9BukenName;

            // V8物件DBのアタッチ中デタッチ対象のパス
            var v8BukenDBPath = Path.Combine(
                                    targetDir,
                                    v8BukenName);

            // V9物件DBの出力パス
            var v9BukenDBPath = Path.Combine(
                                    request.BukenFolder,
                                    v9BukenDBName);

            // V9仮想物件のアタッチ対象物件名
            var v9EmptyBukenDBName = Properties.Settings.Default.DB_PREFIX +
                                     Properties.Settings.Default.DB_NEW_BUKEN;

            // 物件を一時的に解凍
            var decompressedFiles = DBOperationUtility.Decompression(
                targetFilePath: compressFileName,
                outputDir: targetDir);

            // A null result means extraction failed. On success, the extracted files sit in
            // targetDir under v8BukenName, which v8BukenDBPath and loadV8BukenKanriInf rely on.
            if (decompressedFiles == null) {
                // 展開に失敗しているので失敗として返却
                return ServiceStatusConstant.R510_IMPORT_V8_BUKEN.FAILUR;
            }

            // The three flags stay false unless the check procedure at the end of the try block
            // runs and reports them. Any early FAILUR return therefore skips classification
            // entirely.
            var hasMoveShiageHeya = false;
            var hasTategu3DKikaku = false;
            var hasDifferenceRegular = false;

            // Every return inside this try, including each FAILUR, still runs the finally block,
            // which deletes the archive and detaches the V8 database.
            try {

                // V8物件のアタッチ
                if (!DBOperationUtility.ProcAttach(request.DBConnection, sourcePath: v8BukenDBPath)) {
                    return ServiceStatusConstant.R510_IMPORT_V8_BUKEN.FAILUR;
                }

                // V9物件フォルダのサーバーに、から物件用の物件DBをコピー
                try {
                    // Finds the empty template's .mdf and .ldf in the V9 Buken folder and copies
                    // them, with overwrite, to request.BukenFolder under v9BukenDBName, keeping
                    // each extension. If no template files match, nothing is copied and no
                    // exception arises here.
                    var sourcePathList = this.queryFileInfo(
                                            rootPath: outputDir,
                                            fileName: v9EmptyBukenDBName,
                                            extensions: new string[] { ".mdf", ".ldf" });

                    foreach(var info in sourcePathList) {
                        info.CopyTo(
                            Path.ChangeExtension(v9BukenDBPath, Path.GetExtension(info.Name)),
                            true);
                    }
                } catch {
                    // Any I/O error during the copy ends the import as FAILUR.
                    return ServiceStatusConstant.R510_IMPORT_V8_BUKEN.FAILUR;
                }

                // V9物件のアタッチ
                if (!DBOperationUtility.ProcAttach(request.DBConnection, sourcePath: v9BukenDBPath)) {
                    // The transfers below need both the V8 and V9 databases attached. Their order
                    // is fixed: Buken database, then name master, shift list, and system master,
                    // and the first failure stops the chain.
                    return ServiceStatusConstant.R510_IMPORT_V8_BUKEN.FAILUR;
                }

                // 物件DB
                if (!this.transferV8ToV9Buken(request, v9BukenName, v8BukenName, request.BukenFolder, v9BukenDBName, request.MajorVersion, request.MinorVersion, request.Revision)) {
                    return ServiceStatusConstant.R510_IMPORT_V8_BUKEN.FAILUR;
                }

                // 名称マスタDB
                if (!this.transferV8ToV9MeishoMaster(request, v9BukenName, v8BukenName)) {
                    return ServiceStatusConstant.R510_IMPORT_V8_BUKEN.FAILUR;
                }

                // 仕上リストDB
                if (!this.transferV8ToV9ShiageList(request, v9BukenName, v8BukenName)) {
                    return ServiceStatusConstant.R510_IMPORT_V8_BUKEN.FAILUR;
                }

                // 外構DB
                if (!this.transferV8ToV9SystemMaster(request, v9BukenName, v8BukenName)) {
                    return ServiceStatusConstant.R510_IMPORT_V8_BUKEN.FAILUR;
                }

                // V8物件管理民報の読み込み
                UdtMstBukenKanriInf newBukenInf = null;
                // The update runs only when the side files were read without error and at least
                // one value was found. A missing .003 file, a read error, or all-empty files all
                // skip it without failing the import.
                if (this.loadV8BukenKanriInf(v8BukenDBPath, ref newBukenInf)
                    && (newBukenInf != null)) {
                    // V9物件管理情報の取得
                    var kanriInf = this.queryBukenKanriInf(request, v9BukenName);

                    // The existing V9 record comes from the full list by exact name. If no row
                    // matches, the management values are dropped silently.
                    if (kanriInf != null) {
                        // 挿入情報を返すため、挿入区分を「U」にする
                        kanriInf.UPDATE_CD = "U";

                        // All three fields are overwritten from the V8 values. Any field left
                        // unset by loadV8BukenKanriInf carries its default and replaces the V9
                        // value. The import status does not depend on the outcome of this update.
                        kanriInf.BUKEN_KANRI_NO = newBukenInf.BUKEN_KANRI_NO;
                        kanriInf.BUKEN_COLOR = newBukenInf.BUKEN_COLOR;
                        kanriInf.BIKO = newBukenInf.BIKO;

                        // 更新処理
                        this.updateBukenKanriInf(request, kanriInf);
                    }
                }

                // 物件の内容をチェック
                using (var dataBaseAccess = this.getDataBaseAccess(
                        procedureBase: typeof(ProcedureConstant.WriteV8To9BukenCheck).Name,
                        request.DBConnection.InstanceName,
                        request.DBConnection.UserName,
                        request.DBConnection.Password)) {

                    // The check procedure receives the V8 database name as it appears in the
                    // archive, prefix included, matching what the transfer procedures got.
                    dataBaseAccess.SetParam(
                        paramName: "BUKEN_DB_V8",
                        paramType: SqlDbType.VarChar,
                        value: v8BukenName);

                    var checkResult = dataBaseAccess.ExecProcedure<UdtInportV8BukenCheck>();

                    // Only the first row is read. Without a row, or on a non-SUCCESS return, all
                    // three flags stay false and the result is NOMAL.
                    var row = checkResult.FirstOrDefault();

                    // データの判定
                    if ((dataBaseAccess.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                        && (row != null)) {
                        // 移動装飾、移動补强
                        if ((row.USE_MOTO_HEYA_SHIAGE > 0)
                            || (row.USE_MOTO_HEYA_SHIAGE_TYPE > 0)
                            || (row.USE_MOTO_HEYA_MOKUZAI > 0)) {

                            // Any one of the three counters being positive marks the result as
                            // having moved items.
                            hasMoveShiageHeya = true;
                        }

                        // 縦横図値
                        if (row.TATEGU_X_NOT_USE == true) {
                            hasTategu3DKikaku = true;
                        }

                        // 規定照合
                        if (row.EDIT_FLG > 0) {
                            hasDifferenceRegular = true;
                        }
                    }
                }

            } finally {

                // 一時圧縮ファイルの削除
                try {
                    // Deletion errors are swallowed so they cannot replace the status already
                    // being returned or skip the detach below.
                    File.Delete(compressFileName);
                } catch {
                }

                // V8物件のデタッチを実行
                if (DBOperationUtility.ProcDetach(request.DBConnection, v8BukenName, targetDir, FnCommonConstant.DETACH_VER.V9)) {

                    // V8物件ファイル等を削除
                    this.deleteV8Files(targetDir, v8BukenName);

                }
            }

            // The three flags map to eight statuses. For example, moved items plus an edit flag
            // but no TATEGU_X_NOT_USE gives MOVE_RENDO_HOKYO, and all three give ALL. With none
            // set, NOMAL stands.
            var result = ServiceStatusConstant.R510_IMPORT_V8_BUKEN.NOMAL;

            if (hasMoveShiageHeya) {
                if (hasTategu3DKikaku) {
                    if (hasDifferenceRegular) {
                        result = ServiceStatusConstant.R510_IMPORT_V8_BUKEN.ALL;
                    } else {
                        result = ServiceStatusConstant.R510_IMPORT_V8_BUKEN.MOVE_SYOKI_TEN_SHUKU;
                    }

                } else {
                    if (hasDifferenceRegular) {
                        result = ServiceStatusConstant.R510_IMPORT_V8_BUKEN.MOVE_RENDO_HOKYO;

                    } else {
                        result = ServiceStatusConstant.R510_IMPORT_V8_BUKEN.MOVE;
                    }
                }

            } else {
                if (hasTategu3DKikaku) {
                    if (hasDifferenceRegular) {
                        result = ServiceStatusConstant.R510_IMPORT_V8_BUKEN.TEN_SHUKU_RENDO;

                    } else {
                        result = ServiceStatusConstant.R510_IMPORT_V8_BUKEN.TEN_SHUKU;
                    }

                } else {
                    if (hasDifferenceRegular) {
                        result = ServiceStatusConstant.R510_IMPORT_V8_BUKEN.RENDO;
                    }
                }

            }

            return result;
        }

        /// <summary>
        ///  物件DBを変換する
        /// </summary>
        private bool transferV8ToV9Buken(
            WsQueryBukenBase request,
            string bukenName,
            string v8BukenDBName,
            string bukenFolder,
            string v9BukenDBName,
            int major,
            int minor,
            int revision) {

            // The connection is opened with bukenName, unlike the name check and the
            // management-info queries, which pass no Buken name.
            using (var dataBaseAccess = this.getDataBaseAccess(
                    procedureBase: typeof(ProcedureConstant.WriteV8To9Buken).Name,
                    request.DBConnection.InstanceName,
                    request.DBConnection.UserName,
                    request.DBConnection.Password,
                    bukenName: bukenName)) {

                // BUKEN_DB_V8 receives the archive name without extension, which still carries the
                // V8 prefix, while BUKEN_DB receives the prefixed V9 name.
                dataBaseAccess.SetParam(
                    paramName: "BUKEN_DB_V8",
                    paramType: SqlDbType.VarChar,
                    value: v8BukenDBName);

                dataBaseAccess.SetParam(
                    paramName: "BUKEN_FOLDER",
                    paramType: SqlDbType.NVarChar,
                    value: bukenFolder);

                dataBaseAccess.SetParam(
                    paramName: "BUKEN_DB",
                    paramType: SqlDbType.VarChar,
                    value: v9BukenDBName);

                // The version numbers come straight from the request and are passed through
                // unchanged.
                dataBaseAccess.SetParam(
                    paramName: "MAJOR_NO",
                    paramType: SqlDbType.Int,
                    value: major);

                dataBaseAccess.SetParam(
                    paramName: "MINOR_NO",
                    paramType: SqlDbType.Int,
                    value: minor);

                dataBaseAccess.SetParam(
                    paramName: "REVISION_NO",
                    paramType: SqlDbType.Int,
                    value: revision);

                dataBaseAccess.ExecProcedure();

                // Only a SUCCESS return value counts. An exception from the procedure call is not
                // caught here and propagates through importV8Buken's finally block.
                return dataBaseAccess.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS;
            }
        }

        /// <summary>
        ///  物件DBを名称マスタに変換する
        /// </summary>
        private bool transferV8ToV9MeishoMaster(WsQueryBukenBase request, string bukenName, string v8BukenDBName) {

            // Like the other transfers, this one opens the connection with the V9 Buken name and
            // passes the fixed NEW processing kind.
            using (var dataBaseAccess = this.getDataBaseAccess(
                    procedureBase: typeof(ProcedureConstant.WriteV8To9MeishoMaster).Name,
                    request.DBConnection.InstanceName,
                    request.DBConnection.UserName,
                    request.DBConnection.Password,
                    bukenName: bukenName)) {

                dataBaseAccess.SetParam(
                    paramName: "SHORI_KBN",
                    paramType: SqlDbType.Int,
                    value: (int)FnCommonConstant.V8_TO_V9_SHORI_KBN.NEW);

                // Both master database names are sent as null, so only the V8 Buken database is
                // named as a source.
                dataBaseAccess.SetParam(
                    paramName: "MEISHO_MST_DBV8",
                    paramType: SqlDbType.VarChar,
                    value: null);

                dataBaseAccess.SetParam(
                    paramName: "MEISHO_MST_DBV9",
                    paramType: SqlDbType.VarChar,
                    value: null);

                dataBaseAccess.SetParam(
                    paramName: "BUKEN_DB_V8",
                    paramType: SqlDbType.VarChar,
                    value: v8BukenDBName);

                dataBaseAccess.ExecProcedure();

                return dataBaseAccess.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS;
            }
        }

        /// <summary>
        ///  物件DBを仕上げリスト情報に変換する
        /// </summary>
        private bool transferV8ToV9ShiageList(WsQueryBukenBase request, string bukenName, string v8BukenDBName) {

            // Same parameter pattern as transferV8ToV9MeishoMaster: NEW kind, null V8/V9 list
            // databases, and the V8 Buken database name.
            using (var dataBaseAccess = this.getDataBaseAccess(
                    procedureBase: typeof(ProcedureConstant.WriteV8To9ShiageList).Name,
                    request.DBConnection.InstanceName,
                    request.DBConnection.UserName,
                    request.DBConnection.Password,
                    bukenName: bukenName)) {

                dataBaseAccess.SetParam(
                    paramName: "SHORI_KBN",
                    paramType: SqlDbType.Int,
                    value: (int)FnCommonConstant.V8_TO_V9_SHORI_KBN.NEW);

                dataBaseAccess.SetParam(
                    paramName: "SHIAGE_LIST_DBV8",
                    paramType: SqlDbType.VarChar,
                    value: null);

                dataBaseAccess.SetParam(
                    paramName: "SHIAGE_LIST_DBV9",
                    paramType: SqlDbType.VarChar,
                    value: null);

                dataBaseAccess.SetParam(
                    paramName: "BUKEN_DB_V8",
                    paramType: SqlDbType.VarChar,
                    value: v8BukenDBName);

                dataBaseAccess.ExecProcedure();

                return dataBaseAccess.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS;
            }
        }

        /// <summary>
        ///  物件DBをシステムマスタに変換する
        /// </summary>
        private bool transferV8ToV9SystemMaster(WsQueryBukenBase request, string bukenName, string v8BukenDBName) {

            // Every master and option flag below is sent as false, so the call differs from the
            // other transfers only in these flags and the procedure name.
            using (var dataBaseAccess = this.getDataBaseAccess(
                    procedureBase: typeof(ProcedureConstant.WriteV8To9SystemMaster).Name,
                    request.DBConnection.InstanceName,
                    request.DBConnection.UserName,
                    request.DBConnection.Password,
                    bukenName: bukenName)) {

                dataBaseAccess.SetParam(
                    paramName: "SHORI_KBN",
                    paramType: SqlDbType.Int,
                    value: (int)FnCommonConstant.V8_TO_V9_SHORI_KBN.NEW);

                dataBaseAccess.SetParam(
                    paramName: "TANI_MST_FLG",
                    paramType: SqlDbType.Bit,
                    value: false);

                dataBaseAccess.SetParam(
                    paramName: "YOTO_MST_FLG",
                    paramType: SqlDbType.Bit,
                    value: false);

                dataBaseAccess.SetParam(
                    paramName: "KOZO_MST_FLG",
                    paramType: SqlDbType.Bit,
                    value: false);

                dataBaseAccess.SetParam(
                    paramName: "SUGATAZU_MST_FLG",
                    paramType: SqlDbType.Bit,
                    value: false);

                dataBaseAccess.SetParam(
                    paramName: "TATEGU_KANREN_MST_FLG",
                    paramType: SqlDbType.Bit,
                    value: false);

                dataBaseAccess.SetParam(
                    paramName: "GAKUSHU_MST_FLG",
                    paramType: SqlDbType.Bit,
                    value: false);

                dataBaseAccess.SetParam(
                    paramName: "COM_OPT_FLG",
                    paramType: SqlDbType.Bit,
                    value: false);

                dataBaseAccess.SetParam(
                    paramName: "CALC_OPT_FLG",
                    paramType: SqlDbType.Bit,
                    value: false);

                dataBaseAccess.SetParam(
                    paramName: "COMPASS_FLG",
                    paramType: SqlDbType.Bit,
                    value: false);

                dataBaseAccess.SetParam(
                    paramName: "BUKEN_DB_V8",
                    paramType: SqlDbType.NVarChar,
                    value: v8BukenDBName);

                dataBaseAccess.ExecProcedure();

                return dataBaseAccess.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS;
            }
        }

        /// <summary>
        /// 物件管理情報の読み込み(.001/.002/.003)
        /// </summary>
        private bool loadV8BukenKanriInf(string filePath, ref UdtMstBukenKanriInf result) {

            // Callers can rely on result being null unless at least one of the three files yields
            // a value.
            result = null;

            // The .003 file is the gate: without it the method reports success with a null result,
            // and .001 and .002 are never read.
            var extensionPath003 = Path.ChangeExtension(filePath, ".003");

            // When .003 exists, .001 and .002 must exist too. File.ReadAllText throws on a missing
            // file, and the catch below turns that into false.
            if (!File.Exists(extensionPath003)) {
                // 物件管理民報が存在しない場合は、常に変更なし
                return true;
            }

            // All three values are stored in one shared object. result points at it as soon as any
            // one value is found, so later reads fill the same instance.
            var kanriInf = new UdtMstBukenKanriInf();
            string readRet;

            // 物件管理民報1
            try {
                var extensionPath001 = Path.ChangeExtension(filePath, ".001");
                readRet = this.readAllText(extensionPath001);

            } catch {
                return false;
            }

            // readAllText already maps empty or "Null" content to null, so a null here means the
            // file had no value.
            if (readRet != null) {
                kanriInf.BUKEN_KANRI_NO = readRet;
                result = kanriInf;
            }

            // 物件管理民報2
            try {
                var extensionPath002 = Path.ChangeExtension(filePath, ".002");
                readRet = this.readAllText(extensionPath002);

            } catch {
                return false;
            }

            int value;
            // The color text is trimmed before parsing. For example, "3\r\n" gives 3, while text
            // that is not a number leaves BUKEN_COLOR at its default without failing.
            if ((readRet != null) && int.TryParse(readRet.Trim(), out value)) {
                kanriInf.BUKEN_COLOR = value;
                result = kanriInf;
            }

            // 物件管理民報3
            try {
                // The existence check above does not rule out a read error here, so this read is
                // guarded too.
                readRet = this.readAllText(extensionPath003);

            } catch {
                return false;
            }

            if (readRet != null) {
                kanriInf.BIKO = readRet;
                result = kanriInf;
            }

            // Reaching this point means all three reads succeeded, even if every value was null.
            return true;
        }

        /// <summary>
        /// 物件管理情報の検索
        /// </summary>
        private UdtMstBukenKanriInf queryBukenKanriInf(WsQueryBukenBase request, string bukenName) {

            // ReadBukenAllList takes no parameters; the whole list is fetched and filtered in
            // memory.
            using (var dataBaseAccess = this.getDataBaseAccess(
                    procedureBase: typeof(ProcedureConstant.ReadBukenAllList).Name,
                    request.DBConnection.InstanceName,
                    request.DBConnection.UserName,
                    request.DBConnection.Password)) {

                var result = dataBaseAccess.ExecProcedure<UdtMstBukenKanriInf>();

                // A non-SUCCESS return value gives null, the same result as no matching name, so
                // callers cannot tell the two apart.
                if (dataBaseAccess.ReturnValue != SqlServerConstant.RETURN_VALUE.SUCCESS) {
                    return null;
                }

                // The match on BUKEN_NM is exact and case-sensitive; if several rows share the
                // name, the first one returned wins.
                return result
                        .Where(x => x.BUKEN_NM == bukenName)
                        .FirstOrDefault();
            }
        }

        /// <summary>
        /// 物件管理情報の更新
        /// </summary>
        private bool updateBukenKanriInf(WsQueryBukenBase request, UdtMstBukenKanriInf info) {

            // In reference mode nothing is written and success is reported.
            if (request.DBConnection.IsReferenceModeServer) {
                return true;
            }

            using (var dataBaseAccess = this.getDataBaseAccess(
                    procedureBase: typeof(ProcedureConstant.WriteBukenHenshu).Name,
                    request.DBConnection.InstanceName,
                    request.DBConnection.UserName,
                    request.DBConnection.Password)) {

                dataBaseAccess.SetParam(
                    paramName: "SHORI_KBN",
                    paramType: SqlDbType.Int,
                    value: (int)FnCommonConstant.SHORI_KBN.INSERT_INPUT_BUKEN_INFORMATION);

                // The single record is sent as a one-row structured table parameter built by
                // List2DataTable.
                dataBaseAccess.SetParam(
                    paramName: "UdtMstBukenKanriInf",
                    paramType: SqlDbType.Structured,
                    value: SYMETEC_COMMON_LIB.Utility.DataObjectUtility.List2DataTable(new UdtMstBukenKanriInf[] { info }));

                dataBaseAccess.ExecProcedure();

                return dataBaseAccess.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS;
            }
        }

        /// <summary>
        ///  名前をv8命名規則から、v9命名規則に変換
        /// </summary>
        private string v8FileNameToBukenName(string v8FileName) {
            // Only the final extension is removed before the prefix check. For example, if
            // DB_PREFIX_V8 were "P_", "P_ABC.lzh" would become "ABC", while "ABC.lzh" would stay
            // "ABC".
            var withoutExt = Path.GetFileNameWithoutExtension(v8FileName);

            if (withoutExt.StartsWith(Properties.Settings.Default.DB_PREFIX_V8)) {
                return withoutExt.Substring(Properties.Settings.Default.DB_PREFIX_V8.Length);
            }

            return withoutExt;
        }

        /// <summary>
        ///  v8ファイルの削除
        /// </summary>
        private bool deleteV8Files(string rootPath, string fileName) {

            IList<FileInfo> targets;

            try {
                // Removes the extracted side files, both database files, and the archive that
                // share the base name. The archive is usually already gone by this point.
                targets = this.queryFileInfo(
                    rootPath: rootPath,
                    fileName: fileName,
                    extensions: new string[] {
                        ".001",
                        ".002",
                        ".003",
                        ".mdf",
                        ".ldf",
                        EXT_COMPRESS_FILE
                        });

                // The first delete that throws stops the loop, and the method returns false with
                // any remaining files left in place.
                foreach(var item in targets) {
                    item.Delete();
                }

                return true;

            } catch {
                return false;
            }
        }

        /// <summary>
        /// 特定の名前にマッチするファイル一覧を取得
        /// </summary>
        private IList<FileInfo> queryFileInfo(string rootPath, string fileName, params string[] extensions) {

            var result = new List<FileInfo>();
            var rootDir = new DirectoryInfo(rootPath);

            // The search pattern is the name with its extension replaced by "*". ChangeExtension
            // replaces only the text after the last dot, so "A.B" searches "A.*".
            var files = rootDir.GetFiles(Path.ChangeExtension(fileName, "*"));

            foreach (var info in files) {

                // Extensions are compared upper-cased on both sides, so ".MDF" on disk matches
                // ".mdf" in the list.
                var ext = Path.GetExtension(info.Name).ToUpper();

                // Files with the same base name but an extension outside the list are left out.
                if (extensions.Any(x => x.ToUpper() == ext)) {
                    result.Add(info);
                }
            }

            return result;
        }

        /// <summary>
        ///  パスが指定フォルダ配下かどうかを判定
        /// </summary>
        private bool isInFolder(string baseDir, string path) {
            // A trailing separator is forced onto the base. Without it, "C:\V8X\a" would pass a
            // check against "C:\V8" by plain prefix.
            var fullBase = Path.GetFullPath(baseDir)
                               .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)
                           + Path.DirectorySeparatorChar;
            // GetFullPath collapses ".." segments, so the comparison sees the real target.
            var fullPath = Path.GetFullPath(path);

            // The comparison is case-insensitive, matching how Windows paths compare.
            return fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        ///  ファイルの全文字列を読み込む(.001/.002/.003ファイルの読み込み)
        /// </summary>
        private string readAllText(string filePath) {

            // Reads the whole file with the Shift-JIS code page named by the constant. A missing
            // file throws, and the callers catch that.
            var readData = File.ReadAllText(
                                filePath,
                                Encoding.GetEncoding(CODEPAGE_SHIFT_JIS));

            // Both checks compare the raw text without trimming. A file holding "Null" followed by
            // a newline is therefore kept as text, not turned into null.
            if (!String.IsNullOrEmpty(readData)
                && (readData != SPECIAL_NULLVALUE)) {

                return readData;
            }

            // 空文字列、または「Null」の場合、NULLにする
            return null;
        }
 
    }

}
