/*
 * Reads twelve master name lists from the source-side database of a docking request and returns
 * them together in one WsShiageDockingData response. ReadDockingMeishoTsuika opens one
 * DataBaseAccess per list, in a fixed order, using only the BaseMoto connection settings and
 * property name from its argument. Each read stores its result in its own field of the shared
 * response object and then checks the procedure's return value. The first ERROR sets a
 * PROCEDURE_ERROR status and returns at once with the fields read so far. If no read reports
 * ERROR, the status becomes NORMAL_END.
 */
using K_FN_COMMON_LIB.Constant;
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.DataObject.WebService;
using K_FN_SERVER_LIB.Constant.Procedure;
using SYMETEC_SERVER_LIB.Constant;
using SYMETEC_SERVER_LIB.DataBase;

namespace K_FN_SERVER
{
    /// <summary>
    /// ドッキングメニュー登場サービスクラス（下期リリース対応）
    /// </summary>
    public partial class O010_DockingMenu : Base.KFnServiceBase, IO010_DockingMenu
    {
        /// <summary>
        /// ドッキング登場エリア項目名称マスタ読込処理
        /// </summary>
        /// <param name="wsDockingFromToDBInf">ドッキング元・先DB接続情報(物件端末)</param>
        /// <returns>物件端末クラス</returns>
        public WsShiageDockingData ReadDockingMeishoTsuika(WsDockingFromToDBInf wsDockingFromToDBInf)
        {
            // レスポンス用変数作成
            WsShiageDockingData wsShiageDockingData = new WsShiageDockingData();
            // First read, into shumokuNmInf. Each block builds its DataBaseAccess the same way:
            // the Name of a ProcedureConstant nested type goes in as the first argument, followed
            // by the BaseMoto instance name, user name, password and BukenName. The using
            // statement disposes the connection when the block ends, also when the error branch
            // returns from inside it. So only one connection is open at a time, and none carries
            // over into the next read.
            using (DataBaseAccess db = this.getDataBaseAccess(typeof(ProcedureConstant.ReadShumokuMeishoList).Name, wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                                                              wsDockingFromToDBInf.BaseMoto.DBConnection.UserName, wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                                                              wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                // プロシージャ引数を追加
                db.SetParam("SHORI_KBN", System.Data.SqlDbType.Int, 2);
                // The same two parameters, SHORI_KBN as Int 2 and MEISHO_MST_DB as a VarChar null,
                // are set in each of the first eleven blocks. They are written out separately
                // every time, so a change to one block does not reach the others.
                db.SetParam("MEISHO_MST_DB", System.Data.SqlDbType.VarChar, null);
                // プロシージャ実行
                wsShiageDockingData.shumokuNmInf = db.ExecProcedure<UdtMstShumokuNmInf>();
                // プロシージャ返却値判定処理
                if (db.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    // エラー終了
                    this.setStatus(ServiceStatusConstant.O010_DOCKING_MENU.PROCEDURE_ERROR);
                    // ExecProcedure has already assigned its result to shumokuNmInf before this
                    // check. The caller therefore gets this field set even on error, while every
                    // field after it is left unassigned by this method. returnResponse is
                    // evaluated inside the using block, and disposal follows the return. Any
                    // ReturnValue other than ERROR counts as success, and the method moves on.
                    return returnResponse(wsShiageDockingData);
                }
            }
            // Second read, into kamokuNmInf. It runs only when the first read did not report
            // ERROR. Each later block likewise runs only after every earlier one passed this
            // check.
            using (DataBaseAccess db = this.getDataBaseAccess(typeof(ProcedureConstant.ReadKamokuMeishoList).Name, wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                                                              wsDockingFromToDBInf.BaseMoto.DBConnection.UserName, wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                                                              wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                // プロシージャ引数を追加
                db.SetParam("SHORI_KBN",System.Data.SqlDbType.Int, 2);
                // MEISHO_MST_DB is passed as null here, as in the other name-list reads. It must
                // be set before ExecProcedure so the procedure receives both arguments.
                db.SetParam("MEISHO_MST_DB",System.Data.SqlDbType.VarChar, null);
                // プロシージャ実行
                wsShiageDockingData.kamokuNmInf = db.ExecProcedure<UdtMstKamokuNmInf>();
                // プロシージャ返却値判定処理
                if (db.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    // エラー終了
                    this.setStatus(ServiceStatusConstant.O010_DOCKING_MENU.PROCEDURE_ERROR);
                    // A failure here returns a response whose shumokuNmInf holds the first read's
                    // data and whose kamokuNmInf holds this read's result. Callers should
                    // therefore go by the status, not by which fields are filled.
                    return returnResponse(wsShiageDockingData);
                }
            }
           // Third read, into buiNmInf, with the same connection settings, parameters and error
           // handling as the blocks before it.
           using (DataBaseAccess db = this.getDataBaseAccess(typeof(ProcedureConstant.ReadBuiMeishoList).Name, wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                                                              wsDockingFromToDBInf.BaseMoto.DBConnection.UserName, wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                                                              wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                // プロシージャ引数を追加
                db.SetParam("SHORI_KBN",System.Data.SqlDbType.Int, 2);
                db.SetParam("MEISHO_MST_DB",System.Data.SqlDbType.VarChar, null);
                // プロシージャ実行
                wsShiageDockingData.buiNmInf = db.ExecProcedure<UdtMstBuiNmInf>();
                // プロシージャ返却値判定処理
                if (db.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    // エラー終了
                    this.setStatus(ServiceStatusConstant.O010_DOCKING_MENU.PROCEDURE_ERROR);
                    // Example: if this third read reports ERROR, the response carries
                    // shumokuNmInf, kamokuNmInf and buiNmInf. The nine reads after it never run.
                    return returnResponse(wsShiageDockingData);
                }
            }
            // Fourth read, into shukeiNmInf. Reordering these blocks changes which fields a caller
            // can receive when an earlier read fails.
            using (DataBaseAccess db = this.getDataBaseAccess(typeof(ProcedureConstant.ReadShukeiMeishoList).Name, wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                                                              wsDockingFromToDBInf.BaseMoto.DBConnection.UserName, wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                                                              wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                // プロシージャ引数を追加
                db.SetParam("SHORI_KBN",System.Data.SqlDbType.Int, 2);
                db.SetParam("MEISHO_MST_DB",System.Data.SqlDbType.VarChar, null);
                // プロシージャ実行
                wsShiageDockingData.shukeiNmInf = db.ExecProcedure<UdtMstShukeiNmInf>();
                // プロシージャ返却値判定処理
                if (db.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    // エラー終了
                    this.setStatus(ServiceStatusConstant.O010_DOCKING_MENU.PROCEDURE_ERROR);
                    // An ERROR here ends the method with four of the twelve fields assigned and
                    // the PROCEDURE_ERROR status set.
                    return returnResponse(wsShiageDockingData);
                }
            }
            // Fifth read, into naigaiNmInf. The error branch sets the same O010_DOCKING_MENU
            // status as every other read, so the status alone does not say which read failed.
            using (DataBaseAccess db = this.getDataBaseAccess(typeof(ProcedureConstant.ReadNaigaiMeishoList).Name, wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                                                              wsDockingFromToDBInf.BaseMoto.DBConnection.UserName, wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                                                              wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                // プロシージャ引数を追加
                db.SetParam("SHORI_KBN",System.Data.SqlDbType.Int, 2);
                db.SetParam("MEISHO_MST_DB",System.Data.SqlDbType.VarChar, null);
                // プロシージャ実行
                wsShiageDockingData.naigaiNmInf = db.ExecProcedure<UdtMstNaigaiNmInf>();
                // プロシージャ返却値判定処理
                if (db.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    // エラー終了
                    this.setStatus(ServiceStatusConstant.O010_DOCKING_MENU.PROCEDURE_ERROR);
                    // Stopping here leaves shiageKbnNmInf and the six fields after it unassigned
                    // by this method.
                    return returnResponse(wsShiageDockingData);
                }
            }
             // Sixth read, into shiageKbnNmInf. The typed result, UdtMstShiageKbnNmInf, must match
             // the field it is assigned to.
             using (DataBaseAccess db = this.getDataBaseAccess(typeof(ProcedureConstant.ReadShiageKbnMeishoList).Name, wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                                                              wsDockingFromToDBInf.BaseMoto.DBConnection.UserName, wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                                                              wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                // プロシージャ引数を追加
                db.SetParam("SHORI_KBN",System.Data.SqlDbType.Int, 2);
                db.SetParam("MEISHO_MST_DB",System.Data.SqlDbType.VarChar, null);
                // プロシージャ実行
                wsShiageDockingData.shiageKbnNmInf = db.ExecProcedure<UdtMstShiageKbnNmInf>();
                // プロシージャ返却値判定処理
                if (db.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    // エラー終了
                    this.setStatus(ServiceStatusConstant.O010_DOCKING_MENU.PROCEDURE_ERROR);
                    // A failure at this sixth step returns with half of the twelve fields
                    // assigned.
                    return returnResponse(wsShiageDockingData);
                }
            }
             // Seventh read, into heyaTypeNmInf. The list is read before the heyaNmInf read that
             // follows it.
             using (DataBaseAccess db = this.getDataBaseAccess(typeof(ProcedureConstant.ReadHeyaTypeMeishoList).Name, wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                                                              wsDockingFromToDBInf.BaseMoto.DBConnection.UserName, wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                                                              wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                // プロシージャ引数を追加
                db.SetParam("SHORI_KBN",System.Data.SqlDbType.Int, 2);
                db.SetParam("MEISHO_MST_DB",System.Data.SqlDbType.VarChar, null);
                // プロシージャ実行
                wsShiageDockingData.heyaTypeNmInf = db.ExecProcedure<UdtMstHeyaTypeNmInf>();
                 // プロシージャ返却値判定処理
                if (db.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    // エラー終了
                    this.setStatus(ServiceStatusConstant.O010_DOCKING_MENU.PROCEDURE_ERROR);
                    // An ERROR here ends the sequence before heyaNmInf, bashoNmInf, shiageNmInf,
                    // kikakuNmInf and taniInf are read.
                    return returnResponse(wsShiageDockingData);
                }
            }
            // Eighth read, into heyaNmInf. It uses a fresh connection, because the previous one
            // was disposed when its using block ended.
            using (DataBaseAccess db = this.getDataBaseAccess(typeof(ProcedureConstant.ReadHeyaMeishoList).Name, wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                                                              wsDockingFromToDBInf.BaseMoto.DBConnection.UserName, wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                                                              wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                // プロシージャ引数を追加
                db.SetParam("SHORI_KBN",System.Data.SqlDbType.Int, 2);
                db.SetParam("MEISHO_MST_DB",System.Data.SqlDbType.VarChar, null);
                // プロシージャ実行
                wsShiageDockingData.heyaNmInf = db.ExecProcedure<UdtMstHeyaNmInf>();
                // プロシージャ返却値判定処理
                if (db.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    // エラー終了
                    this.setStatus(ServiceStatusConstant.O010_DOCKING_MENU.PROCEDURE_ERROR);
                    // Returning here leaves the last four fields unassigned by this method.
                    return returnResponse(wsShiageDockingData);
                }
            }
            // Ninth read, into bashoNmInf, with the same two parameters as the blocks before it.
            using (DataBaseAccess db = this.getDataBaseAccess(typeof(ProcedureConstant.ReadBashoMeishoList).Name, wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                                                              wsDockingFromToDBInf.BaseMoto.DBConnection.UserName, wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                                                              wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                // プロシージャ引数を追加
                db.SetParam("SHORI_KBN",System.Data.SqlDbType.Int, 2);
                db.SetParam("MEISHO_MST_DB",System.Data.SqlDbType.VarChar, null);
                // プロシージャ実行
                wsShiageDockingData.bashoNmInf = db.ExecProcedure<UdtMstBashoNmInf>();
                // プロシージャ返却値判定処理
                if (db.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    // エラー終了
                    this.setStatus(ServiceStatusConstant.O010_DOCKING_MENU.PROCEDURE_ERROR);
                    // An ERROR at this ninth step keeps the first nine fields, this read's result
                    // included.
                    return returnResponse(wsShiageDockingData);
                }
            }
            // Tenth read, into shiageNmInf. The procedure constant used here is
            // ReadShiageMeishoAllList, with the All suffix, not a plain List variant.
            using (DataBaseAccess db = this.getDataBaseAccess(typeof(ProcedureConstant.ReadShiageMeishoAllList).Name, wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                                                              wsDockingFromToDBInf.BaseMoto.DBConnection.UserName, wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                                                              wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                // プロシージャ引数を追加
                db.SetParam("SHORI_KBN",System.Data.SqlDbType.Int, 2);
                db.SetParam("MEISHO_MST_DB",System.Data.SqlDbType.VarChar, null);
                // プロシージャ実行
                wsShiageDockingData.shiageNmInf = db.ExecProcedure<UdtMstShiageNmInf>();
                // プロシージャ返却値判定処理
                if (db.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    // エラー終了
                    this.setStatus(ServiceStatusConstant.O010_DOCKING_MENU.PROCEDURE_ERROR);
                    // A failure here returns before the kikakuNmInf and taniInf reads.
                    return returnResponse(wsShiageDockingData);
                }
            }
            // Eleventh read, into kikakuNmInf. It is the last block that sets SHORI_KBN and
            // MEISHO_MST_DB.
            using (DataBaseAccess db = this.getDataBaseAccess(typeof(ProcedureConstant.ReadKikakuMeishoAllList).Name, wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                                                              wsDockingFromToDBInf.BaseMoto.DBConnection.UserName, wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                                                              wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                // プロシージャ引数を追加
                db.SetParam("SHORI_KBN",System.Data.SqlDbType.Int, 2);
                db.SetParam("MEISHO_MST_DB",System.Data.SqlDbType.VarChar, null);
                // プロシージャ実行
                wsShiageDockingData.kikakuNmInf = db.ExecProcedure<UdtMstKikakuNmInf>();
                // プロシージャ返却値判定処理
                if (db.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    // エラー終了
                    this.setStatus(ServiceStatusConstant.O010_DOCKING_MENU.PROCEDURE_ERROR);
                    // Stopping here leaves only taniInf unassigned by this method.
                    return returnResponse(wsShiageDockingData);
                }
            }
            // Twelfth and final read, into taniInf. Unlike every earlier block, it calls no
            // SetParam, so the procedure runs without arguments. Its return value is still checked
            // in the same way.
            using (DataBaseAccess db = this.getDataBaseAccess(typeof(ProcedureConstant.ReadTaniMasterList).Name, wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                                                              wsDockingFromToDBInf.BaseMoto.DBConnection.UserName, wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                                                              wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                // プロシージャ実行
                wsShiageDockingData.taniInf = db.ExecProcedure<UdtMstTaniInf>();
                // プロシージャ返却値判定処理
                if (db.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    // エラー終了
                    this.setStatus(ServiceStatusConstant.O010_DOCKING_MENU.PROCEDURE_ERROR);
                    // An ERROR on this last read still returns all eleven earlier fields plus
                    // taniInf from this call, with the PROCEDURE_ERROR status.
                    return returnResponse(wsShiageDockingData);
                }
            }
            // 成功時の戻り値を返す
            this.setStatus(ServiceStatusConstant.O010_DOCKING_MENU.NORMAL_END);
            // NORMAL_END is reached only after all twelve reads passed their checks. As in the
            // error paths, setStatus is called before returnResponse.
            return this.returnResponse(wsShiageDockingData);
        }

    }
}
