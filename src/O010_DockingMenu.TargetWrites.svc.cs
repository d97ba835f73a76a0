/*
 * Runs a series of stored-procedure steps against one property database and reports each step's
 * outcome through the service base's status and response methods. Every method opens a data access
 * named after a procedure constant type, passing the instance, user, password and property name
 * carried by its request. It may bind parameters, then executes the procedure and maps its return
 * value to NORMAL_END or ERROR_END before calling returnResponse. The methods keep no state of
 * their own; on every path setStatus runs before returnResponse. The two read methods pass
 * procedure rows through returnResponse, and WriteShiageKubunSettingComOptionSet chains two
 * procedures, stopping at the first that does not succeed.
 */
using System.Data;
using K_FN_COMMON_LIB.Constant;
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.DataObject.WebService;
using K_FN_SERVER.Base;
using SYMETEC_SERVER_LIB.Constant;
using System.Collections.Generic;

namespace K_FN_SERVER
{
    public partial class O010_DockingMenu : KFnServiceBase, IO010_DockingMenu
    {
        /// <summary>
        /// 下期_自動算出入力-制御設定情報覧登録
        /// </summary>
        /// <param name="wsQueryBukenBase">WSクエリ物件基底情報</param>
        public void WriteShiageKubunSetting(WsQueryBukenBase wsQueryBukenBase)
        {
            // The procedure name is the simple Name of the constant type, so
            // typeof(ProcedureConstant.WriteDockingShiageKbnSetei).Name yields
            // WriteDockingShiageKbnSetei, without namespace or enclosing class. Renaming that type
            // changes the name handed to getDataBaseAccess. The using block disposes the data
            // access on every exit, including the early return below.
            using (var dataAccess = this.getDataBaseAccess(typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.WriteDockingShiageKbnSetei).Name,
                                                           wsQueryBukenBase.DBConnection.InstanceName,
                                                           wsQueryBukenBase.DBConnection.UserName,
                                                           wsQueryBukenBase.DBConnection.Password,
                                                           wsQueryBukenBase.BukenName))
            {
                // No parameters are bound, so the procedure gets only the connection and property
                // name chosen above.
                dataAccess.ExecProcedure();

                // Only the exact SUCCESS value counts as success; any other return value leaves
                // the using block and falls through to the error status.
                if (dataAccess.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    //正常終了
                    this.setStatus(ServiceStatusConstant.O010_DOCKING_MENU.NORMAL_END);
                    // setStatus comes before returnResponse on this path and on the error path, so
                    // the status is recorded before the response is produced.
                    this.returnResponse();
                    // Returning here skips the error status below; the using block still disposes
                    // the data access on the way out.
                    return;
                }
            }

            // Reached only when the return value was not SUCCESS; by this point the data access
            // has already been disposed.
            this.setStatus(ServiceStatusConstant.O010_DOCKING_MENU.ERROR_END);
            this.returnResponse();
        }

        /// <summary>
        /// 下期_自動算出入力-建具仕上げ区分設定取込
        /// </summary>
        /// <param name="wsQueryBukenBase">WSクエリ物件基底情報</param>
        public void WriteShiageKubunSettingComOptionSet(WsQueryBukenBase wsQueryBukenBase)
        {
            //【1】下期_自動算出入力-制御設定情報覧登録 Noパラメータなし10_303517
            using (var dataAccess = this.getDataBaseAccess(typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.WriteDockingShiageKbnSetei).Name,
                                                           wsQueryBukenBase.DBConnection.InstanceName,
                                                           wsQueryBukenBase.DBConnection.UserName,
                                                           wsQueryBukenBase.DBConnection.Password,
                                                           wsQueryBukenBase.BukenName))
            {
                // First step runs the same parameterless procedure as WriteShiageKubunSetting.
                dataAccess.ExecProcedure();
                // A non-SUCCESS result here ends the method, so the second procedure is not run at
                // all.
                if (dataAccess.ReturnValue != SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    //エラー終了
                    this.setStatus(ServiceStatusConstant.O010_DOCKING_MENU.ERROR_END);
                    this.returnResponse();
                    // Returning inside the using block disposes this first data access before the
                    // method exits.
                    return;
                }
            }

            //驫J_建具仕上げ区分設定取込   Noパラメータ10_303519
            using (var dataAccess = this.getDataBaseAccess(typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.WriteDockingComOption).Name,
                                                           wsQueryBukenBase.DBConnection.InstanceName,
                                                           wsQueryBukenBase.DBConnection.UserName,
                                                           wsQueryBukenBase.DBConnection.Password,
                                                           wsQueryBukenBase.BukenName))
            {
                // Second step opens a separate data access with the same connection details;
                // control only reaches it after the first procedure returned SUCCESS.
                dataAccess.ExecProcedure();

                // This is the only place the method reports NORMAL_END, which therefore needs both
                // procedures to have returned SUCCESS.
                if (dataAccess.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    //正常終了
                    this.setStatus(ServiceStatusConstant.O010_DOCKING_MENU.NORMAL_END);
                    this.returnResponse();
                    return;
                }
            }

            // Reached only when the second procedure failed, since a first-step failure already
            // returned above. Example: first returns SUCCESS, second returns any other value, and
            // the status becomes ERROR_END.
            this.setStatus(ServiceStatusConstant.O010_DOCKING_MENU.ERROR_END);
            this.returnResponse();
        }

        /// <summary>
        /// 下期_自動算出入力-概要３科目正常化処理
        /// </summary>
        /// <param name="wsQueryBukenBase">WSクエリ物件基底情報</param>
        public void WriteGaiyo3Kamoku(WsQueryBukenBase wsQueryBukenBase)
        {
            // Same single-procedure pattern as WriteShiageKubunSetting; only the constant type
            // whose Name is passed differs.
            using (var dataAccess = this.getDataBaseAccess(typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.WriteDockingGaiyo3Kamoku).Name,
                                                           wsQueryBukenBase.DBConnection.InstanceName,
                                                           wsQueryBukenBase.DBConnection.UserName,
                                                           wsQueryBukenBase.DBConnection.Password,
                                                           wsQueryBukenBase.BukenName))
            {
                // Executed with no parameters bound.
                dataAccess.ExecProcedure();
                // Every non-SUCCESS value is reported the same way, as ERROR_END, without telling
                // error codes apart.
                if (dataAccess.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    //正常終了
                    this.setStatus(ServiceStatusConstant.O010_DOCKING_MENU.NORMAL_END);
                    this.returnResponse();
                    return;
                }
            }

            // Reached only after a non-SUCCESS return value, once the data access is disposed.
            this.setStatus(ServiceStatusConstant.O010_DOCKING_MENU.ERROR_END);
            this.returnResponse();
        }

        /// <summary>
        /// 下期_自動算出入力-概要３制御設定取込
        /// </summary>
        /// <param name="wsQueryBukenBase">WSクエリ物件基底情報</param>
        public void WriteGaiyo3Type(WsQueryBukenBase wsQueryBukenBase)
        {
            // Single-procedure pattern again, naming the WriteDockingGaiyo3Type constant type.
            using (var dataAccess = this.getDataBaseAccess(typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.WriteDockingGaiyo3Type).Name,
                                                           wsQueryBukenBase.DBConnection.InstanceName,
                                                           wsQueryBukenBase.DBConnection.UserName,
                                                           wsQueryBukenBase.DBConnection.Password,
                                                           wsQueryBukenBase.BukenName))
            {
                // No parameters are bound before execution.
                dataAccess.ExecProcedure();
                // Only SUCCESS leads to NORMAL_END; the early return prevents the error status
                // from overwriting it.
                if (dataAccess.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    //正常終了
                    this.setStatus(ServiceStatusConstant.O010_DOCKING_MENU.NORMAL_END);
                    this.returnResponse();
                    return;
                }
            }

            // Any other return value ends here as ERROR_END.
            this.setStatus(ServiceStatusConstant.O010_DOCKING_MENU.ERROR_END);
            this.returnResponse();
        }

        /// <summary>
        /// 下期_自動算出入力-建具加工費表引き
        /// </summary>
        /// <param name="wsQueryBukenBase">WSクエリ物件基底情報</param>
        public void WriteTateguHiroi(WsQueryBukenBase wsQueryBukenBase)
        {
            // Opens the WriteDockingTateguHiroi procedure on the request's connection and
            // property.
            using (var dataAccess = this.getDataBaseAccess(typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.WriteDockingTateguHiroi).Name,
                                                           wsQueryBukenBase.DBConnection.InstanceName,
                                                           wsQueryBukenBase.DBConnection.UserName,
                                                           wsQueryBukenBase.DBConnection.Password,
                                                           wsQueryBukenBase.BukenName))
            {
                //在庫管理用再目フラグ
                dataAccess.SetParam("DOC_SAIMOKU", SqlDbType.Bit, 1);
                // The DOC_SAIMOKU bit was fixed to 1 just above rather than taken from the
                // request, whereas WriteShiageList sends the caller's SaimokuFlg under the same
                // parameter name.
                dataAccess.ExecProcedure();

                // Success check as in the other write methods; the parameter value has no effect
                // on how the result is judged here.
                if (dataAccess.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    //正常終了
                    this.setStatus(ServiceStatusConstant.O010_DOCKING_MENU.NORMAL_END);
                    this.returnResponse();
                    return;
                }
            }

            // Reached only after a non-SUCCESS return value.
            this.setStatus(ServiceStatusConstant.O010_DOCKING_MENU.ERROR_END);
            this.returnResponse();
        }

        /// <summary>
        /// 下期_自動算出入力-仕上げリスト取込
        /// </summary>
        /// <param name="wsDockingShiageListInf">WSドッキング仕上げリスト情報</param>
        public void WriteShiageList(WsDockingShiageListInf wsDockingShiageListInf)
        {
            // Connection details and property name come from the list-info request itself, which
            // also carries the three values bound below.
            using (var dataAccess = this.getDataBaseAccess(typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.WriteDockingShiageList).Name,
                                                           wsDockingShiageListInf.DBConnection.InstanceName,
                                                           wsDockingShiageListInf.DBConnection.UserName,
                                                           wsDockingShiageListInf.DBConnection.Password,
                                                           wsDockingShiageListInf.BukenName))
            {
                //処理区分
                dataAccess.SetParam("SHORI_KBN", SqlDbType.Int, wsDockingShiageListInf.ShoriKbn);
                //在庫管理用再目フラグ
                dataAccess.SetParam("DOC_SAIMOKU", SqlDbType.Bit, wsDockingShiageListInf.SaimokuFlg);
                //在庫管理用仕上げ指定フラグ
                dataAccess.SetParam("DOC_SHIAGEKUBUN_SETEI", SqlDbType.Bit, wsDockingShiageListInf.ShiageKbnSettingFlg);

                // Executes after all three bindings; ShoriKbn goes as Int, while SaimokuFlg and
                // ShiageKbnSettingFlg go as Bit.
                dataAccess.ExecProcedure();

                // The outcome is judged only by the return value, not by the values that were
                // passed in.
                if (dataAccess.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    //正常終了
                    this.setStatus(ServiceStatusConstant.O010_DOCKING_MENU.NORMAL_END);
                    this.returnResponse();
                    return;
                }
            }

            // Reached only when the procedure did not return SUCCESS.
            this.setStatus(ServiceStatusConstant.O010_DOCKING_MENU.ERROR_END);
            this.returnResponse();
        }

        /// <summary>
        /// 下期_自動算出入力-仕上げ加工費表引き
        /// </summary>
        /// <param name="wsQueryBukenBase">WSクエリ物件基底情報</param>
        public void WriteShiageHiroi(WsQueryBukenBase wsQueryBukenBase)
        {
            // Parameterless single-procedure step naming the WriteDockingShiageHiroi constant
            // type.
            using (var dataAccess = this.getDataBaseAccess(typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.WriteDockingShiageHiroi).Name,
                                                           wsQueryBukenBase.DBConnection.InstanceName,
                                                           wsQueryBukenBase.DBConnection.UserName,
                                                           wsQueryBukenBase.DBConnection.Password,
                                                           wsQueryBukenBase.BukenName))
            {
                // Runs with only the connection and property name.
                dataAccess.ExecProcedure();

                // SUCCESS returns early with NORMAL_END.
                if (dataAccess.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    //正常終了
                    this.setStatus(ServiceStatusConstant.O010_DOCKING_MENU.NORMAL_END);
                    this.returnResponse();
                    return;
                }
            }

            // Any other return value falls through to ERROR_END after disposal.
            this.setStatus(ServiceStatusConstant.O010_DOCKING_MENU.ERROR_END);
            this.returnResponse();
        }

        /// <param name="wsQueryBukenBase">WSクエリ物件基底情報</param>
        public void WriteMokuzaiHiroi(WsQueryBukenBase wsQueryBukenBase)
        {
            // Runs the WriteDockingMokuzaiHiroi procedure, binding DOC_SAIMOKU to 1 below, the
            // same fixed binding WriteTateguHiroi uses.
            using (var dataAccess = this.getDataBaseAccess(typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.WriteDockingMokuzaiHiroi).Name,
                                                           wsQueryBukenBase.DBConnection.InstanceName,
                                                           wsQueryBukenBase.DBConnection.UserName,
                                                           wsQueryBukenBase.DBConnection.Password,
                                                           wsQueryBukenBase.BukenName))
            {
                //在庫管理用再目フラグ
                dataAccess.SetParam("DOC_SAIMOKU", SqlDbType.Bit, 1);
                // Executes with that single fixed bit parameter.
                dataAccess.ExecProcedure();

                // Only SUCCESS ends in NORMAL_END.
                if (dataAccess.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    //正常終了
                    this.setStatus(ServiceStatusConstant.O010_DOCKING_MENU.NORMAL_END);
                    this.returnResponse();
                    return;
                }
            }

            // Reached only after a non-SUCCESS return value.
            this.setStatus(ServiceStatusConstant.O010_DOCKING_MENU.ERROR_END);
            this.returnResponse();
        }

        /// <summary>
        /// 下期_自動算出入力-最終再目計算
        /// </summary>
        /// <param name="wsQueryBukenBase">WSクエリ物件基底情報</param>
        public void WriteSaimoku(WsQueryBukenBase wsQueryBukenBase)
        {
            // Parameterless single-procedure step naming the WriteDockingSaimoku constant type.
            using (var dataAccess = this.getDataBaseAccess(typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.WriteDockingSaimoku).Name,
                                                           wsQueryBukenBase.DBConnection.InstanceName,
                                                           wsQueryBukenBase.DBConnection.UserName,
                                                           wsQueryBukenBase.DBConnection.Password,
                                                           wsQueryBukenBase.BukenName))
            {
                // No parameters are bound.
                dataAccess.ExecProcedure();
                
                // SUCCESS returns early so the error status below is skipped.
                if(dataAccess.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    //正常終了
                    this.setStatus(ServiceStatusConstant.O010_DOCKING_MENU.NORMAL_END);
                    this.returnResponse();
                    return;
                }
            }

            // Any other return value ends here as ERROR_END.
            this.setStatus(ServiceStatusConstant.O010_DOCKING_MENU.ERROR_END);
            this.returnResponse();
        }

        /// <summary>
        /// 下期_自動算出入力-仕上げ表引き
        /// </summary>
        /// <param name="wsQueryBukenBase">WSクエリ物件基底情報</param>
        public void WriteShiageHyo(WsQueryBukenBase wsQueryBukenBase)
        {
            // Parameterless single-procedure step naming the WriteDockingShiageHyo constant type.
            using (var dataAccess = this.getDataBaseAccess(typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.WriteDockingShiageHyo).Name,
                                                           wsQueryBukenBase.DBConnection.InstanceName,
                                                           wsQueryBukenBase.DBConnection.UserName,
                                                           wsQueryBukenBase.DBConnection.Password,
                                                           wsQueryBukenBase.BukenName))
            {
                // Runs with only the connection and property name.
                dataAccess.ExecProcedure();
                // Same success rule: only the SUCCESS value avoids the error path.
                if (dataAccess.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    this.setStatus(ServiceStatusConstant.O010_DOCKING_MENU.NORMAL_END);
                    this.returnResponse();
                    return;
                }
            }

            // Reached only after a non-SUCCESS return value.
            this.setStatus(ServiceStatusConstant.O010_DOCKING_MENU.ERROR_END);
            this.returnResponse();
        }

        /// <param name="wsDockingMeishoTsuikaUpdateInf">WSドッキング名称追加更新情報</param>
        public void WriteAppendMeisho(WsDockingMeishoTsuikaUpdateInf wsDockingMeishoTsuikaUpdateInf)
        {
            // Connection and property name are read from the nested DockingSakiQueryBukenBase, not
            // from the top level of the request.
            using (var dataAccess = this.getDataBaseAccess(typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.WriteDockingMeishoTsuika).Name,
                                                           wsDockingMeishoTsuikaUpdateInf.DockingSakiQueryBukenBase.DBConnection.InstanceName,
                                                           wsDockingMeishoTsuikaUpdateInf.DockingSakiQueryBukenBase.DBConnection.UserName,
                                                           wsDockingMeishoTsuikaUpdateInf.DockingSakiQueryBukenBase.DBConnection.Password,
                                                           wsDockingMeishoTsuikaUpdateInf.DockingSakiQueryBukenBase.BukenName))
            {
                //明示追加、内訳表引き用明示追加フラグ
                dataAccess.SetParam("SHORI_KBN", SqlDbType.Int, wsDockingMeishoTsuikaUpdateInf.MeishoTsuikaUwagakiFlg);

                // MeishoTsuikaUwagakiFlg was bound above under the name SHORI_KBN with type Int,
                // so the procedure receives that flag as SHORI_KBN.
                dataAccess.ExecProcedure();

                // Only SUCCESS leads to NORMAL_END.
                if (dataAccess.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    //正常終了
                    this.setStatus(ServiceStatusConstant.O010_DOCKING_MENU.NORMAL_END);
                    this.returnResponse();
                    return;
                }
            }

            // Any other return value ends here as ERROR_END.
            this.setStatus(ServiceStatusConstant.O010_DOCKING_MENU.ERROR_END);
            this.returnResponse();
        }

        /// <summary>
        /// 下期_自動算出入力-一時テーブルデータ削除
        /// </summary>
        /// <param name="wsQueryBukenBase">WSクエリ物件基底情報</param>
        public void DeleteDockingWorkTable(WsQueryBukenBase wsQueryBukenBase)
        {
            // Despite the Delete name, this runs the procedure whose constant type is
            // WriteDockingWorkTruncate, and it binds no parameters.
            using (var dataAccess = this.getDataBaseAccess(typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.WriteDockingWorkTruncate).Name,
                                                           wsQueryBukenBase.DBConnection.InstanceName,
                                                           wsQueryBukenBase.DBConnection.UserName,
                                                           wsQueryBukenBase.DBConnection.Password,
                                                           wsQueryBukenBase.BukenName))
            {
                // Executes on the request's connection and property.
                dataAccess.ExecProcedure();
                // SUCCESS returns early with NORMAL_END.
                if (dataAccess.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    this.setStatus(ServiceStatusConstant.O010_DOCKING_MENU.NORMAL_END);
                    this.returnResponse();
                    return;
                }
            }

            // Reached only after a non-SUCCESS return value.
            this.setStatus(ServiceStatusConstant.O010_DOCKING_MENU.ERROR_END);
            this.returnResponse();
        }



        /// <summary>
        /// FN復維_仕上げ送りデータ作成
        /// 仕上げ付置チェックリスト取得、
        /// 処理状態確認(HTTP_ERROR)は基底クラスでハンドリングしてResponseへ出力される為
        /// WebMethod側での制御はしない
        /// </summary>
        /// <param name="wsQueryBukenBase">WSクエリ物件基底情報</param>
        /// <returns>仕上げ付置チェックリスト</returns>
        public IEnumerable<UdtShiageFuichiInf> ReadDockingShiageFuichiCheckList(WsQueryBukenBase wsQueryBukenBase)
        {
            //戻り値
            IEnumerable<UdtShiageFuichiInf> retVal = new List<UdtShiageFuichiInf>();

            //ストアド呼び出し(仕上げ送りデータ作成：仕上げ付置ﾁｪｯｸﾘｽﾄ取得)
            using (var dataAccess = this.getDataBaseAccess(typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.ReadDockingShiageFuichiCheckList).Name,
                                                           wsQueryBukenBase.DBConnection.InstanceName,
                                                           wsQueryBukenBase.DBConnection.UserName,
                                                           wsQueryBukenBase.DBConnection.Password,
                                                           wsQueryBukenBase.BukenName))
            {
                // The rows from this call replace the empty list assigned above, and that value is
                // kept whether or not the return value is SUCCESS, so the caller may get rows
                // together with ERROR_END.
                retVal = dataAccess.ExecProcedure<UdtShiageFuichiInf>();

                //処理制御状態
                if (dataAccess.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    //正常終了
                    this.setStatus(ServiceStatusConstant.O010_DOCKING_MENU.NORMAL_END);
                }
                else
                {
                    //エラー終了
                    this.setStatus(ServiceStatusConstant.O010_DOCKING_MENU.ERROR_END);
                }
            }

            // Unlike the write methods, the status is set inside the using block on both branches,
            // and this single returnResponse call passes retVal back for either outcome.
            return this.returnResponse(retVal);


        }

        /// <summary>
        /// 下請発注仕様書_設定情報取得_コモンオプション
        /// </summary>
        /// <param name="wsDockingFromDBInf">WSドッキング元先DB情報</param>
        /// <returns>コモンオプション設定情報覧</returns>
        public WsShiageDockingData ReadDockingComOption(WsDockingFromToDBInf wsDockingFromDBInf)
        {
            // Created before the query, so a response object exists to return even on the error
            // path.
            WsShiageDockingData retVal = new WsShiageDockingData();

            //前ｺﾝﾌｨｸﾞ取得
            using (var dataAccess = this.getDataBaseAccess(typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.ReadComOptionList).Name,
                                                           wsDockingFromDBInf.BaseMoto.DBConnection.InstanceName,
                                                           wsDockingFromDBInf.BaseMoto.DBConnection.UserName,
                                                           wsDockingFromDBInf.BaseMoto.DBConnection.Password,
                                                           wsDockingFromDBInf.BaseMoto.BukenName))
            {
                // Only comInf is filled, and only BaseMoto's connection and property name are
                // used; no other member of the from/to request is read.
                retVal.comInf = dataAccess.ExecProcedure<UdtMstComOptionInf>();

                // Success is judged solely by the return value, as in the write methods.
                if (dataAccess.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    //正常終了
                    this.setStatus(ServiceStatusConstant.O010_DOCKING_MENU.NORMAL_END);
                    // Returns from inside the using block, so the data access is disposed after
                    // the response is built.
                    return this.returnResponse(retVal);
                }
            }
            //エラー終了
            this.setStatus(ServiceStatusConstant.O010_DOCKING_MENU.ERROR_END);
            // retVal is returned on failure too, still holding whatever comInf was assigned above.
            return this.returnResponse(retVal);
        }
    }
}
