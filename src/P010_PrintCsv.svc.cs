/*
 * Serves the data behind a set of building-project printouts and CSV outputs. Most public methods
 * open a DataBaseAccess for one stored procedure, whose name is the simple name of a nested
 * ProcedureConstant type. The connection instance, user, password and project name come from the
 * request. Each method then sets the procedure parameters, executes it and maps the rows to a
 * typed record list. A success or DB_ERR status is set before the result goes to returnResponse.
 * Most methods catch every exception and report it as DB_ERR. Three private helpers turn
 * option-master rows into the bool and int? fields of the option objects. The paged
 * calculation-detail read and the work-data delete both key on the caller's UserNm.
 */
namespace K_FN_SERVER {

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Data;
    using SYMETEC_SERVER_LIB.DataBase;
    using SYMETEC_COMMON_LIB.Utility;
    using K_FN_COMMON_LIB.Constant;
    using K_FN_COMMON_LIB.DataObject.UserDataType;
    using K_FN_COMMON_LIB.DataObject.WebService;
    using K_FN_SERVER_LIB.Constant.Procedure;
    using K_FN_SERVER.Properties;
    using SYMETEC_SERVER_LIB.Constant;

    /// <summary>
    /// P010 複数PCが同時に印刷動作を行うと
    /// メモリ使用量が増大していくため
    /// サーバー側でのデータ集計をSentCSVに
    /// 移行することを目的に作成
    /// </summary>
    public class P010_PrintCsv : Base.KFnServiceBase, IP010_PrintCsv {

        #region 仕上リスト(規格別)
        /// <summary>
        /// 仕上リスト(規格別)のデータ集計を実施
        /// </summary>
        /// <param name="bukenBase"></param>
        /// <returns></returns>
        public IEnumerable<UdtShiageListKikakuInf> ReadShiageKikakuList(WsQueryBukenBase bukenBase) {
            // Stays null if opening the connection or executing the procedure throws; the catch
            // below then sets DB_ERR and this null is what returnResponse receives.
            IEnumerable<UdtShiageListKikakuInf> returnData = null;
            try {
                // The first argument is the simple name of a nested type in ProcedureConstant,
                // taken with typeof(...).Name, so renaming that type changes the procedure name
                // passed in. The using block disposes the access object on every exit, including
                // when an exception leaves the block.
                using (DataBaseAccess accessA = this.getDataBaseAccess(
                    typeof(ProcedureConstant.ReadShiageKikakuPrintList).Name,
                    bukenBase.DBConnection.InstanceName,
                    bukenBase.DBConnection.UserName,
                    bukenBase.DBConnection.Password,
                    bukenBase.BukenName)) {
                    // No parameters are set before this call; ReadShiageKikakuPrintList calls the
                    // same procedure with REF_DB_FLG and a BUI_CD range. Rows are assigned before
                    // ReturnValue is checked, so on a non-success return code returnData keeps
                    // what ExecProcedure produced and is returned along with DB_ERR.
                    returnData = accessA.ExecProcedure<UdtShiageListKikakuInf>();
                    // ReturnValue is read only after ExecProcedure has run; any code other than
                    // RETURN_VALUE.SUCCESS is reported as a database error, with no finer
                    // distinction.
                    if (accessA.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS) {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_SHIAGE_KIKAKU_LIST.SUCCESS);
                    } else {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_SHIAGE_KIKAKU_LIST.DB_ERR);
                    }
                }
            } catch {
                // The bare catch takes every exception type, so no exception leaves this method;
                // the caller learns of the failure only through the DB_ERR status.
                this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_SHIAGE_KIKAKU_LIST.DB_ERR);
            }

            // Reached on every path through the try/catch, after exactly one of the success,
            // failure or catch branches has set the status.
            return returnResponse(returnData);
        }
        #endregion

        #region 物件別集計表(横)
        /// <summary>
        /// 物件別集計表(横)のデータ集計を実施
        /// </summary>
        /// <param name="buiShukeiHyoYoko"></param>
        /// <returns></returns>
        public IEnumerable<UdtBuiShukeiYokoPrintInf> ReadBuiShukeiYokoList(WsBuiShukeiHyoYoko buiShukeiHyoYoko) {
            // Holds the comparison-source rows first; when the comparison flag is set, it is
            // replaced by the merged and renumbered rows from the second procedure.
            IEnumerable<UdtBuiShukeiYokoPrintInf> returnData = null;

            try {
                // This is the same procedure that ReadBuiShukeiYokoListHikakuSaki calls, with the
                // same four parameters. The two calls differ only in the HIKAKU_MOTO_FLG value.
                using (DataBaseAccess accessA = this.getDataBaseAccess(
                    typeof(ProcedureConstant.ReadBuiBetsuShukeiYokoJikuList).Name,
                    buiShukeiHyoYoko.DBConnection.InstanceName,
                    buiShukeiHyoYoko.DBConnection.UserName,
                    buiShukeiHyoYoko.DBConnection.Password,
                    buiShukeiHyoYoko.BukenName)) {
                    // TYPE_BETSU_FLG and SHIAGE_LIST_OUTPUT_JUN pass straight through from the
                    // request. The output-order value is also sent to the merge procedure below,
                    // so both passes use the same ordering input.
                    accessA.SetParam("TYPE_BETSU_FLG", SqlDbType.Bit, buiShukeiHyoYoko.TypeBetsuFlg);
                    accessA.SetParam("SHIAGE_LIST_OUTPUT_JUN", SqlDbType.Int, buiShukeiHyoYoko.ShiageListOutJun);

                    // The print settings go to the procedure as a table-valued parameter. The
                    // single PrintInf is therefore wrapped in a one-element list, which
                    // List2DataTable turns into a DataTable with one row.
                    IList<UdtPrintInf> printInfList = new List<UdtPrintInf>();
                    printInfList.Add(buiShukeiHyoYoko.PrintInf);

                    // SqlDbType.Structured marks the DataTable as a table-valued parameter. Its
                    // converted columns have to line up with the table type the procedure declares
                    // for UdtPrintInf.
                    accessA.SetParam("UdtPrintInf", SqlDbType.Structured, printInfList.List2DataTable());

                    // 比較元情報フラグは1固定
                    accessA.SetParam("HIKAKU_MOTO_FLG", SqlDbType.Bit, true);

                    // First pass: the comparison-source rows for the horizontal summary.
                    returnData = accessA.ExecProcedure<UdtBuiShukeiYokoPrintInf>();
                    if (accessA.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS) {
                        // 処理区分が「物件集計表」かつ「物件集計CMP」＝ＴＲＵＥの場合
                        if (buiShukeiHyoYoko.PrintInf.BUI_SHU_CMP_FLG == true) {
                            // Only when PrintInf.BUI_SHU_CMP_FLG is true does a second procedure
                            // merge the source rows with comparison-target rows; any other value
                            // returns the first-pass rows unchanged. The merge is nested inside
                            // the success branch, so a failed first call never reaches it.
                            using (DataBaseAccess accessB = this.getDataBaseAccess(
                                typeof(ProcedureConstant.ReadBuiBetsuShukeiYokoJikuListOrderBy).Name,
                                buiShukeiHyoYoko.DBConnection.InstanceName,
                                buiShukeiHyoYoko.DBConnection.UserName,
                                buiShukeiHyoYoko.DBConnection.Password,
                                buiShukeiHyoYoko.BukenName)) {
                                // The merge procedure gets the same output-order value as the
                                // first pass but no TYPE_BETSU_FLG or PrintInf, only the two row
                                // tables.
                                accessB.SetParam("SHIAGE_LIST_OUTPUT_JUN", SqlDbType.Int, buiShukeiHyoYoko.ShiageListOutJun);
                                // The first-pass rows are sent back to the database as a table
                                // parameter, and the database does the merge rather than this
                                // method.
                                accessB.SetParam("WK_UdtBuiShukeiYokoPrintInfMoto", SqlDbType.Structured, returnData.List2DataTable());
                                // The comparison-target rows are not read here. They come from the
                                // request's HikakusakiDataInf. ReadBuiShukeiYokoListHikakuSaki
                                // produces rows of this same record type from the same first
                                // procedure with HIKAKU_MOTO_FLG false.
                                accessB.SetParam("WK_UdtBuiShukeiYokoPrintInfSaki", SqlDbType.Structured, buiShukeiHyoYoko.HikakusakiDataInf.List2DataTable());

                                // The merged result overwrites the first-pass rows. If the merge
                                // fails, the method returns what accessB produced, not the
                                // first-pass rows, together with DB_ERR.
                                returnData = accessB.ExecProcedure<UdtBuiShukeiYokoPrintInf>();

                                if (accessB.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS) {
                                    // OUTPUT_JUN is renumbered in the order the merged rows are
                                    // enumerated, overwriting any value the procedure set. For
                                    // example, three rows get 1, 2 and 3. The counter is local, so
                                    // each call starts again from 1.
                                    int counter = 1;
                                    foreach (var row in returnData) {
                                        row.OUTPUT_JUN = counter++;
                                    }
                                    // SUCCESS for the whole method is set only after both
                                    // procedures succeeded and the renumbering finished.
                                    this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_BUI_SHUKEI_YOKO_LIST.SUCCESS);
                                } else {
                                    this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_BUI_SHUKEI_YOKO_LIST.DB_ERR);
                                }
                            }
                        } else {
                            // 上記以前の処理
                            this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_BUI_SHUKEI_YOKO_LIST.SUCCESS);
                        }
                    } else {
                        // Reached when the first procedure reports failure. The merge is skipped,
                        // and the first-pass rows are returned with DB_ERR.
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_BUI_SHUKEI_YOKO_LIST.DB_ERR);
                    }
                }
            } catch {
                // An exception from either procedure or from the renumbering lands here. If the
                // failure came after an assignment, returnData keeps the last rows assigned to it.
                this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_BUI_SHUKEI_YOKO_LIST.DB_ERR);
            }

            // The returned rows carry the renumbered OUTPUT_JUN only when the merge path ran and
            // succeeded.
            return returnResponse(returnData);
        }

        #endregion

        #region 物件別集計表(横)比較先リスト
        /// <summary>
        /// 物件別集計表(横)比較先リスト データ作成
        /// </summary>
        /// <param name="YokoHikaku"></param>
        /// <returns></returns>
        public IEnumerable<UdtBuiShukeiYokoPrintInf> ReadBuiShukeiYokoListHikakuSaki(WsBuiShukeiHyoYokoHikaku YokoHikaku) {
            // Returns the comparison-target rows of the horizontal summary. They have the record
            // type that ReadBuiShukeiYokoList accepts back through HikakusakiDataInf, but nothing
            // in this method combines them.
            IEnumerable<UdtBuiShukeiYokoPrintInf> returnData = null;

            try {
                // The parameters are set in the same order as in ReadBuiShukeiYokoList, from a
                // request with the same property names.
                using (DataBaseAccess accessA = this.getDataBaseAccess(
                    typeof(ProcedureConstant.ReadBuiBetsuShukeiYokoJikuList).Name,
                    YokoHikaku.DBConnection.InstanceName,
                    YokoHikaku.DBConnection.UserName,
                    YokoHikaku.DBConnection.Password,
                    YokoHikaku.BukenName)) {
                    accessA.SetParam("TYPE_BETSU_FLG", SqlDbType.Bit, YokoHikaku.TypeBetsuFlg);
                    accessA.SetParam("SHIAGE_LIST_OUTPUT_JUN", SqlDbType.Int, YokoHikaku.ShiageListOutJun);

                    IList<UdtPrintInf> printInfList = new List<UdtPrintInf>();
                    // Same one-row wrapping of PrintInf as in ReadBuiShukeiYokoList.
                    printInfList.Add(YokoHikaku.PrintInf);

                    accessA.SetParam("UdtPrintInf", SqlDbType.Structured, printInfList.List2DataTable());

                    // The value is false here and true in ReadBuiShukeiYokoList; this flag is the
                    // only parameter value that the code itself fixes differently between the two.
                    accessA.SetParam("HIKAKU_MOTO_FLG", SqlDbType.Bit, false);

                    // There is no second step here. These rows are returned as the procedure
                    // produced them, without the OUTPUT_JUN renumbering of the merge path.
                    returnData = accessA.ExecProcedure<UdtBuiShukeiYokoPrintInf>();
                    if (accessA.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS) {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_BUI_SHUKEI_YOKO_LIST_HIKAKU.SUCCESS);
                    } else {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_BUI_SHUKEI_YOKO_LIST_HIKAKU.DB_ERR);
                    }
                }
            } catch {
                // The status group is the HIKAKU variant, distinct from the one used by
                // ReadBuiShukeiYokoList, so the two reads report separately.
                this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_BUI_SHUKEI_YOKO_LIST_HIKAKU.DB_ERR);
            }

            return returnResponse(returnData);
        }
        #endregion

        #region 物件別集計表(縦)
        /// <summary>
        /// 物件別集計表(縦)データ作成
        /// </summary>
        /// <param name="buiShukeiHyoTate"></param>
        /// <returns></returns>
        public IEnumerable<UdtBuiShukeiTatePrintInf> ReadBuiShukeiTateList(WsBuiShukeiHyoTate buiShukeiHyoTate) {
            // The vertical layout sends an extra table, BuiShiageInf, alongside PrintInf, and has
            // no comparison pass.
            IEnumerable<UdtBuiShukeiTatePrintInf> returnData = null;

            try {
                using (DataBaseAccess accessA = this.getDataBaseAccess(
                    typeof(ProcedureConstant.ReadBuiBetsuShukeiTateJikuList).Name,
                    buiShukeiHyoTate.DBConnection.InstanceName,
                    buiShukeiHyoTate.DBConnection.UserName,
                    buiShukeiHyoTate.DBConnection.Password,
                    buiShukeiHyoTate.BukenName)) {
                    accessA.SetParam("TYPE_BETSU_FLG", SqlDbType.Bit, buiShukeiHyoTate.TypeBetsuFlg);
                    // The request's SuryoKuhakuGyoFlg is sent as SURYO_KUHAKU_UMU_FLG.
                    // GetBuiShukeiOption fills a property of the same name from option 24/4.
                    accessA.SetParam("SURYO_KUHAKU_UMU_FLG", SqlDbType.Bit, buiShukeiHyoTate.SuryoKuhakuGyoFlg);
                    // BuiShiageInf is sent whole as a table-valued parameter. Its converted
                    // columns have to match the table type the procedure declares for
                    // UdtBuiShiage.
                    accessA.SetParam("UdtBuiShiage", SqlDbType.Structured, buiShukeiHyoTate.BuiShiageInf.List2DataTable());

                    // PrintInf is wrapped into a one-row table, the same way as in the horizontal
                    // report.
                    IList<UdtPrintInf> printInfList = new List<UdtPrintInf>();
                    printInfList.Add(buiShukeiHyoTate.PrintInf);

                    accessA.SetParam("UdtPrintInf", SqlDbType.Structured, printInfList.List2DataTable());
                    // Both tables and both flags must already be set when this runs, because
                    // ExecProcedure sends the parameters collected so far.
                    returnData = accessA.ExecProcedure<UdtBuiShukeiTatePrintInf>();
                    if (accessA.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS) {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_BUI_SHUKEI_TATE_LIST.SUCCESS);
                    } else {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_BUI_SHUKEI_TATE_LIST.DB_ERR);
                    }
                }
            } catch {
                this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_BUI_SHUKEI_TATE_LIST.DB_ERR);
            }

            return returnResponse(returnData);
        }
        #endregion

        #region 物件別資料_コメント部分
        /// <summary>
        /// 物件別資料_コメント部分のデータ集計を実施
        /// </summary>
        /// <param name="bukenBase"></param>
        /// <returns></returns>
        public IEnumerable<UdtBuiShiryoComInf> ReadBuiBetsuShiryoComList(WsQueryBukenBase bukenBase) {
            IEnumerable<UdtBuiShiryoComInf> returnData = null;
            try {
                // This method and ReadBuiBetsuShiryoSuryoList take the same request type and set
                // no parameters. They return the comment part and the quantity part as two
                // separate calls, each with its own connection and status.
                using (DataBaseAccess accessA = this.getDataBaseAccess(
                    typeof(ProcedureConstant.ReadBuiBetsuShiryoComList).Name,
                    bukenBase.DBConnection.InstanceName,
                    bukenBase.DBConnection.UserName,
                    bukenBase.DBConnection.Password,
                    bukenBase.BukenName)) {
                    // With no filter parameters, the rows come back for the whole project named by
                    // BukenName.
                    returnData = accessA.ExecProcedure<UdtBuiShiryoComInf>();
                    if (accessA.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS) {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_BUI_SHIRYO_COM_LIST.SUCCESS);
                    } else {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_BUI_SHIRYO_COM_LIST.DB_ERR);
                    }
                }
            } catch {
                this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_BUI_SHIRYO_COM_LIST.DB_ERR);
            }

            return returnResponse(returnData);
        }
        #endregion

        #region 物件別資料_数量部分
        /// <summary>
        /// 物件別資料_数量部分のデータ集計を実施
        /// </summary>
        /// <param name="bukenBase"></param>
        /// <returns></returns>
        public IEnumerable<UdtBuiShiryoSuryoInf> ReadBuiBetsuShiryoSuryoList(WsQueryBukenBase bukenBase) {
            IEnumerable<UdtBuiShiryoSuryoInf> returnData = null;
            try {
                // This pairs with ReadBuiBetsuShiryoComList, but has its own status group, so one
                // list can succeed while the other fails.
                using (DataBaseAccess accessA = this.getDataBaseAccess(
                    typeof(ProcedureConstant.ReadBuiBetsuShiryoSuryoList).Name,
                    bukenBase.DBConnection.InstanceName,
                    bukenBase.DBConnection.UserName,
                    bukenBase.DBConnection.Password,
                    bukenBase.BukenName)) {
                    returnData = accessA.ExecProcedure<UdtBuiShiryoSuryoInf>();
                    if (accessA.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS) {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_BUI_SHIRYO_SURYO_LIST.SUCCESS);
                    } else {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_BUI_SHIRYO_SURYO_LIST.DB_ERR);
                    }
                }
            } catch {
                this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_BUI_SHIRYO_SURYO_LIST.DB_ERR);
            }

            return returnResponse(returnData);
        }
        #endregion

        ///<summary>
        ///仕上名称_全部名称コードのデータを取得
        /// </summary>
        ///<param name="ws">WsMeishoMasterInf</param>
        ///<returns>IEnumerable<UdtMstShiageNmInf></returns>
        public IEnumerable<UdtMstShiageNmInf> ReadShiageMeishoAllList(WsMeishoMasterInf ws) {
            // This method and ReadKikakuMeishoAllList share the request type and both parameters;
            // only the procedure, record type and status group differ.
            IEnumerable<UdtMstShiageNmInf> returnData = null;
            try {
                using (DataBaseAccess accessA = this.getDataBaseAccess(
                    typeof(ProcedureConstant.ReadShiageMeishoAllList).Name,
                    ws.DBConnection.InstanceName,
                    ws.DBConnection.UserName,
                    ws.DBConnection.Password,
                    ws.BukenName)) {
                    // SHORI_KBN is sent as an int and MEISHO_MST_DB as VarChar, both unchanged
                    // from the request.
                    accessA.SetParam("SHORI_KBN", SqlDbType.Int, ws.ShoriKbn);
                    accessA.SetParam("MEISHO_MST_DB", SqlDbType.VarChar, ws.MeishoMasterName);
                    returnData = accessA.ExecProcedure<UdtMstShiageNmInf>();
                    if (accessA.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS) {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_SHIAGE_NM_ALL_LIST.SUCCESS);
                    } else {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_SHIAGE_NM_ALL_LIST.DB_ERR);
                    }
                }
            } catch {
                this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_SHIAGE_NM_ALL_LIST.DB_ERR);
            }
            return returnResponse(returnData);
        }
        ///<summary>
        ///規格名称_全部名称コードのデータを取得
        /// </summary>
        ///<param name="ws">WsMeishoMasterInf</param>
        ///<returns>IEnumerable<UdtMstKikakuNmInf></returns>
        public IEnumerable<UdtMstKikakuNmInf> ReadKikakuMeishoAllList(WsMeishoMasterInf ws) {
            // The name-master counterpart of ReadShiageMeishoAllList, reading the other name list
            // with the same SHORI_KBN and master name.
            IEnumerable<UdtMstKikakuNmInf> returnData = null;
            try {
                using (DataBaseAccess accessA = this.getDataBaseAccess(
                    typeof(ProcedureConstant.ReadKikakuMeishoAllList).Name,
                    ws.DBConnection.InstanceName,
                    ws.DBConnection.UserName,
                    ws.DBConnection.Password,
                    ws.BukenName)) {
                    // The parameter names are the same as in ReadShiageMeishoAllList, so one
                    // request object can be sent to both methods.
                    accessA.SetParam("SHORI_KBN", SqlDbType.Int, ws.ShoriKbn);
                    accessA.SetParam("MEISHO_MST_DB", SqlDbType.VarChar, ws.MeishoMasterName);
                    returnData = accessA.ExecProcedure<UdtMstKikakuNmInf>();
                    if (accessA.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS) {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_KIKAKU_NM_ALL_LIST.SUCCESS);
                    } else {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_KIKAKU_NM_ALL_LIST.DB_ERR);
                    }
                }
            } catch {
                this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_KIKAKU_NM_ALL_LIST.DB_ERR);
            }
            return returnResponse(returnData);
        }

        #region 仕上表印刷
        /// <summary>
        /// 仕上表印刷のデータ集計を実施
        /// </summary>
        /// <param name="bukenBase"></param>
        /// <returns></returns>
        public IEnumerable<UdtShiageHyoPrintInf> ReadShiageHyoPrintInf(WsQueryBukenBase bukenBase) {
            // Parameterless read of the finish-table print rows. The procedure constant is
            // ReadShiageHyoPrintInf, which has the same name as the method.
            IEnumerable<UdtShiageHyoPrintInf> returnData = null;
            try {
                using (DataBaseAccess accessA = this.getDataBaseAccess(
                    typeof(ProcedureConstant.ReadShiageHyoPrintInf).Name,
                    bukenBase.DBConnection.InstanceName,
                    bukenBase.DBConnection.UserName,
                    bukenBase.DBConnection.Password,
                    bukenBase.BukenName)) {
                    // The status group SHIAGEHYO_PRINT_LIST belongs to this method, so a failure
                    // here is reported separately from the other list reads.
                    returnData = accessA.ExecProcedure<UdtShiageHyoPrintInf>();
                    if (accessA.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS) {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_SHIAGEHYO_PRINT_LIST.SUCCESS);
                    } else {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_SHIAGEHYO_PRINT_LIST.DB_ERR);
                    }
                }
            } catch {
                this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_SHIAGEHYO_PRINT_LIST.DB_ERR);
            }
             
            return returnResponse(returnData);
        }

        #endregion

        #region 校正表印刷
        /// <summary>
        /// 校正表印刷のデータ集計を実施
        /// </summary>
        /// <param name="bukenBase"></param>
        /// <returns></returns>
        public IEnumerable<UdtProofErrorInf> ReadProofErrorInf(WsQueryBukenBase bukenBase) {
            IEnumerable<UdtProofErrorInf> returnData = null;
            try {
                // The procedure constant is ReadProofErrorList, not the method's own name, so
                // tracing this call means searching for that nested type.
                using (DataBaseAccess accessA = this.getDataBaseAccess(
                    typeof(ProcedureConstant.ReadProofErrorList).Name,
                    bukenBase.DBConnection.InstanceName,
                    bukenBase.DBConnection.UserName,
                    bukenBase.DBConnection.Password,
                    bukenBase.BukenName)) {
                    // No filter parameters; the procedure decides which proof errors exist for the
                    // project.
                    returnData = accessA.ExecProcedure<UdtProofErrorInf>();
                    if (accessA.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS) {                         
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_PROOF_ERROR_LIST.SUCCESS);
                    } else {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_PROOF_ERROR_LIST.DB_ERR);
                    }
                }
            } catch {
                this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_PROOF_ERROR_LIST.DB_ERR);
            }
            return returnResponse(returnData);
        }

        #endregion

        #region 木材集計表(横)
        /// <summary>
        /// 物件別木材集計表(横)データ作成
        /// </summary>
        /// <param name="bukenBase"></param>
        /// <returns></returns>
        public IEnumerable<UdtMokuzaiShukeiYokoInf> ReadMokuzaiShukeiYokoList(WsQueryBukenBase bukenBase) {
            IEnumerable<UdtMokuzaiShukeiYokoInf> returnData = null;
            try {
                // The horizontal and vertical timber summaries use separate procedures; both run
                // without parameters beyond the connection.
                using (DataBaseAccess accessA = this.getDataBaseAccess(
                    typeof(ProcedureConstant.ReadMokuzaiShukeiYokoJikuList).Name,
                    bukenBase.DBConnection.InstanceName,
                    bukenBase.DBConnection.UserName,
                    bukenBase.DBConnection.Password,
                    bukenBase.BukenName)) {
                    returnData = accessA.ExecProcedure<UdtMokuzaiShukeiYokoInf>();
                    if (accessA.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS) {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_MOKUZAI_SHUKEI_YOKO_LIST.SUCCESS);
                    } else {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_MOKUZAI_SHUKEI_YOKO_LIST.DB_ERR);
                    }
                }
            } catch {
                this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_MOKUZAI_SHUKEI_YOKO_LIST.DB_ERR);
            }

            return returnResponse(returnData);
        }

        #endregion

        #region 木材集計表(縦)
        /// <summary>
        /// 物件別木材集計表(縦)データ作成
        /// </summary>
        /// <param name="bukenBase"></param>
        /// <returns></returns>
        public IEnumerable<UdtMokuzaiShukeiTateInf> ReadMokuzaiShukeiTateList(WsQueryBukenBase bukenBase) {
            IEnumerable<UdtMokuzaiShukeiTateInf> returnData = null;
            try {
                // This is the vertical counterpart of ReadMokuzaiShukeiYokoList, with its own
                // procedure and status group.
                using (DataBaseAccess accessA = this.getDataBaseAccess(
                    typeof(ProcedureConstant.ReadMokuzaiShukeiTateJikuList).Name,
                    bukenBase.DBConnection.InstanceName,
                    bukenBase.DBConnection.UserName,
                    bukenBase.DBConnection.Password,
                    bukenBase.BukenName)) {
                    returnData = accessA.ExecProcedure<UdtMokuzaiShukeiTateInf>();
                    if (accessA.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS) {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_MOKUZAI_SHUKEI_TATE_LIST.SUCCESS);
                    } else {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_MOKUZAI_SHUKEI_TATE_LIST.DB_ERR);
                    }
                }
            } catch {
                this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_MOKUZAI_SHUKEI_TATE_LIST.DB_ERR);
            }

            return returnResponse(returnData);
        }

        #endregion

        #region 木材本体規格
        /// <summary>
        /// 木材本体規格集計 
        /// </summary>
        /// <param name="bukenBase"></param>
        /// <returns></returns>
        public IEnumerable<UdtMokuzaiHontaiKikakuInf> ReadMokuzaiHontaiKikakuList(WsQueryBukenBase bukenBase) {
            IEnumerable<UdtMokuzaiHontaiKikakuInf> returnData = null;

            try {
                // The procedure constant is ReadMokuzaiShukeiHontaiKikakuList, which differs from
                // the method name.
                using (DataBaseAccess accessA = this.getDataBaseAccess(
                    typeof(ProcedureConstant.ReadMokuzaiShukeiHontaiKikakuList).Name,
                    bukenBase.DBConnection.InstanceName,
                    bukenBase.DBConnection.UserName,
                    bukenBase.DBConnection.Password,
                    bukenBase.BukenName)) {
                    returnData = accessA.ExecProcedure<UdtMokuzaiHontaiKikakuInf>();
                    if (accessA.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS) {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_MOKUZAI_HONTAI_KIKAKU_LIST.SUCCESS);
                    } else {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_MOKUZAI_HONTAI_KIKAKU_LIST.DB_ERR);
                    }
                }
            } catch {
                this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_MOKUZAI_HONTAI_KIKAKU_LIST.DB_ERR);
            }

            return returnResponse(returnData);
        }
        #endregion

        #region 仕上比較表
        /// <summary>
        /// 仕上比較表印刷のデータ集計を実施
        /// </summary>
        /// <param name="typeBetsuFlgInf"></param>
        /// <returns></returns>
        public IEnumerable<UdtShiageHikakuPrintInf> ReadShiageHikakuList(WsPrintTypeBetsuFlgInf typeBetsuFlgInf) {
            // Returns the finish-comparison rows, filtered only by the type flag.
            IEnumerable<UdtShiageHikakuPrintInf> returnData = null;
            try {
                using (DataBaseAccess accessA = this.getDataBaseAccess(
                    typeof(ProcedureConstant.ReadShiageHikakuList).Name,
                    typeBetsuFlgInf.DBConnection.InstanceName,
                    typeBetsuFlgInf.DBConnection.UserName,
                    typeBetsuFlgInf.DBConnection.Password,
                    typeBetsuFlgInf.BukenName)) {
                    // TYPE_BETSU_FLG is the only parameter, sent as Bit directly from the
                    // request's TypeBetsuFlg.
                    accessA.SetParam("TYPE_BETSU_FLG", SqlDbType.Bit, typeBetsuFlgInf.TypeBetsuFlg);
                    returnData = accessA.ExecProcedure<UdtShiageHikakuPrintInf>();
                    if (accessA.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS) {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_SHIAGE_HIKAKU_LIST.SUCCESS);
                    } else {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_SHIAGE_HIKAKU_LIST.DB_ERR);
                    }
                }
            } catch {
                this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_SHIAGE_HIKAKU_LIST.DB_ERR);
            }

            return returnResponse(returnData);
        }
        #endregion

        #region 仕上リスト
        /// <summary>
        /// 指定仕上リストデータ集計
        /// </summary>
        /// <param name="shiageListInf"></param>
        /// <returns></returns>
        public IEnumerable<UdtShiageListPrintInf> ReadShiagePrintList(WsQueryShiageList shiageListInf) {
            IEnumerable<UdtShiageListPrintInf> returnData = null;

            try {
                // This method and ReadShiageKikakuPrintList both take WsQueryShiageList and send
                // the same reference-DB flag and BUI_CD range. This one also sends SHORI_KBN.
                using (DataBaseAccess accessA = this.getDataBaseAccess(
                    typeof(ProcedureConstant.ReadShiagePrintList).Name,
                    shiageListInf.DBConnection.InstanceName,
                    shiageListInf.DBConnection.UserName,
                    shiageListInf.DBConnection.Password,
                    shiageListInf.BukenName)) {
                    // SHORI_KBN is read from the request's SHORI_KBN property.
                    // ReadShiageKikakuPrintList never sends this parameter.
                    accessA.SetParam("SHORI_KBN", SqlDbType.Int, shiageListInf.SHORI_KBN);
                    accessA.SetParam("REF_DB_FLG", SqlDbType.Bit, shiageListInf.REFERENCE_DB_FLG);
                    // BUI_S and BUI_E go out unchanged as the start and end of a BUI_CD range.
                    // This method does not check their order, so an inverted range is left to the
                    // procedure.
                    accessA.SetParam("BUI_CD_S", SqlDbType.Int, shiageListInf.BUI_S);
                    accessA.SetParam("BUI_CD_E", SqlDbType.Int, shiageListInf.BUI_E);
                    // Four parameters are collected above and sent together by this single call.
                    returnData = accessA.ExecProcedure<UdtShiageListPrintInf>();
                    if (accessA.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS) {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_SHIAGE_LIST.SUCCESS);
                    } else {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_SHIAGE_LIST.DB_ERR);
                    }
                }
            } catch {
                this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_SHIAGE_LIST.DB_ERR);
            }

            return returnResponse(returnData);
        }
        #endregion

        #region 仕上リスト規格印刷
        /// <summary>
        /// 仕上リスト規格印刷
        /// </summary>
        /// <param name="shiageListInf"></param>
        /// <returns></returns>
        public IEnumerable<UdtShiageListKikakuInf> ReadShiageKikakuPrintList(WsQueryShiageList shiageListInf) {
            IEnumerable<UdtShiageListKikakuInf> returnData = null;

            try {
                // This is the same procedure that ReadShiageKikakuList calls without parameters.
                // Here REF_DB_FLG and the BUI_CD range are added.
                using (DataBaseAccess accessA = this.getDataBaseAccess(
                    typeof(ProcedureConstant.ReadShiageKikakuPrintList).Name,
                    shiageListInf.DBConnection.InstanceName,
                    shiageListInf.DBConnection.UserName,
                    shiageListInf.DBConnection.Password,
                    shiageListInf.BukenName)) {
                    // REF_DB_FLG comes from REFERENCE_DB_FLG on the request and is sent as Bit.
                    accessA.SetParam("REF_DB_FLG", SqlDbType.Bit, shiageListInf.REFERENCE_DB_FLG);
                    accessA.SetParam("BUI_CD_S", SqlDbType.Int, shiageListInf.BUI_S);
                    accessA.SetParam("BUI_CD_E", SqlDbType.Int, shiageListInf.BUI_E);
                    returnData = accessA.ExecProcedure<UdtShiageListKikakuInf>();
                    if (accessA.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS) {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_SHIAGE_LIST_KIKAKU.SUCCESS);
                    } else {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_SHIAGE_LIST_KIKAKU.DB_ERR);
                    }
                }
            } catch {
                this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_SHIAGE_LIST_KIKAKU.DB_ERR);
            }

            return returnResponse(returnData);
        }
        #endregion


        #region 木材計算表
        /// <summary>
        /// 木材計算表印刷のデータ集計を実施
        /// </summary>
        /// <param name="bukenBase"></param>
        /// <returns></returns>
        public IEnumerable<UdtMokuzaiKeisanInf> ReadMokuzaiKeisanList(WsQueryBukenBase bukenBase) {
            IEnumerable<UdtMokuzaiKeisanInf> returnData = null;
            try {
                // The procedure constant is ReadMokuzaiKeisanshoList; no parameters are sent.
                using (DataBaseAccess accessA = this.getDataBaseAccess(
                    typeof(ProcedureConstant.ReadMokuzaiKeisanshoList).Name,
                    bukenBase.DBConnection.InstanceName,
                    bukenBase.DBConnection.UserName,
                    bukenBase.DBConnection.Password,
                    bukenBase.BukenName)) {
                    returnData = accessA.ExecProcedure<UdtMokuzaiKeisanInf>();
                    if (accessA.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS) {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_MOKUZAI_KEISAN_LIST.SUCCESS);
                    } else {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_MOKUZAI_KEISAN_LIST.DB_ERR);
                    }
                }
            } catch {
                this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_MOKUZAI_KEISAN_LIST.DB_ERR);
            }

            return returnResponse(returnData);
        }
        #endregion

        #region 建具集計表本体印刷
        /// <summary>
        /// 建具集計表本体印刷データ集計
        /// </summary>
        /// <param name="typeBetsuFlgInf"></param>
        /// <returns></returns>
        public IEnumerable<UdtTateguHontaiPrintInf> ReadTateguHontaiPrintList(WsPrintTypeBetsuFlgInf typeBetsuFlgInf) {
            IEnumerable<UdtTateguHontaiPrintInf> returnData = null;

            try {
                // The four Tategu print reads in this group all send KINO_NO 5 together with the
                // type flag.
                using (DataBaseAccess accessA = this.getDataBaseAccess(
                    typeof(ProcedureConstant.ReadTateguHontaiPrintList).Name,
                    typeBetsuFlgInf.DBConnection.InstanceName,
                    typeBetsuFlgInf.DBConnection.UserName,
                    typeBetsuFlgInf.DBConnection.Password,
                    typeBetsuFlgInf.BukenName)) {
                    // KINO_NO is a literal 5 here, not taken from the request.
                    // GetTateguMawariKikakuList sends 7 to one of these procedures instead.
                    accessA.SetParam("KINO_NO", SqlDbType.Int, 5);
                    accessA.SetParam("TYPE_BETSU_FLG", SqlDbType.Bit, typeBetsuFlgInf.TypeBetsuFlg);
                    returnData = accessA.ExecProcedure<UdtTateguHontaiPrintInf>();
                    if (accessA.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS) {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_TATEGU_HONTAI_PRINT_LIST.SUCCESS);
                    } else {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_TATEGU_HONTAI_PRINT_LIST.DB_ERR);
                    }
                }
            } catch {
                this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_TATEGU_HONTAI_PRINT_LIST.DB_ERR);
            }

            return returnResponse(returnData);
        }
        #endregion

        #region 建具集計表廻り印刷
        /// <summary>
        /// 建具集計表廻り印刷データ集計
        /// </summary>
        /// <param name="typeBetsuFlgInf"></param>
        /// <returns></returns>
        public IEnumerable<UdtTateguMawariPrintInf> ReadTateguMawariPrintList(WsPrintTypeBetsuFlgInf typeBetsuFlgInf) {
            IEnumerable<UdtTateguMawariPrintInf> returnData = null;

            try {
                // This call has the same parameter pair as ReadTateguHontaiPrintList but a
                // different procedure and record type.
                using (DataBaseAccess accessA = this.getDataBaseAccess(
                    typeof(ProcedureConstant.ReadTateguMawariPrintList).Name,
                    typeBetsuFlgInf.DBConnection.InstanceName,
                    typeBetsuFlgInf.DBConnection.UserName,
                    typeBetsuFlgInf.DBConnection.Password,
                    typeBetsuFlgInf.BukenName)) {
                    // The parameter name strings must match the procedure's declared parameter
                    // names, because SetParam identifies each parameter by these literals.
                    accessA.SetParam("KINO_NO", SqlDbType.Int, 5);
                    accessA.SetParam("TYPE_BETSU_FLG", SqlDbType.Bit, typeBetsuFlgInf.TypeBetsuFlg);
                    returnData = accessA.ExecProcedure<UdtTateguMawariPrintInf>();
                    if (accessA.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS) {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_TATEGU_MAWARI_PRINT_LIST.SUCCESS);
                    } else {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_TATEGU_MAWARI_PRINT_LIST.DB_ERR);
                    }
                }
            } catch {
                this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_TATEGU_MAWARI_PRINT_LIST.DB_ERR);
            }

            return returnResponse(returnData);
        }
        #endregion

        #region 建具集計表本体規格印刷
        /// <summary>
        /// 建具集計表本体規格印刷データ集計
        /// </summary>
        /// <param name="typeBetsuFlgInf"></param>
        /// <returns></returns>
        public IEnumerable<UdtTateguHontaiKikakuInf> ReadTateguHontaiKikakuList(WsPrintTypeBetsuFlgInf typeBetsuFlgInf) {
            IEnumerable<UdtTateguHontaiKikakuInf> returnData = null;

            try {
                // The procedure constant is ReadTateguHontaiKikakuPrintList; the method name drops
                // the word Print.
                using (DataBaseAccess accessA = this.getDataBaseAccess(
                    typeof(ProcedureConstant.ReadTateguHontaiKikakuPrintList).Name,
                    typeBetsuFlgInf.DBConnection.InstanceName,
                    typeBetsuFlgInf.DBConnection.UserName,
                    typeBetsuFlgInf.DBConnection.Password,
                    typeBetsuFlgInf.BukenName)) {
                    // KINO_NO is fixed at 5, the same as the neighbouring Tategu reads.
                    accessA.SetParam("KINO_NO", SqlDbType.Int, 5);
                    accessA.SetParam("TYPE_BETSU_FLG", SqlDbType.Bit, typeBetsuFlgInf.TypeBetsuFlg);
                    returnData = accessA.ExecProcedure<UdtTateguHontaiKikakuInf>();
                    if (accessA.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS) {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_TATEGU_HONTAI_KIKAKU_LIST.SUCCESS);
                    } else {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_TATEGU_HONTAI_KIKAKU_LIST.DB_ERR);
                    }
                }
            } catch {
                this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_TATEGU_HONTAI_KIKAKU_LIST.DB_ERR);
            }

            return returnResponse(returnData);
        }

        #endregion

        #region 建具集計表廻り規格印刷
        /// <summary>
        /// 建具集計表廻り規格印刷 データ集計
        /// </summary>
        /// <param name="typeBetsuFlgInf"></param>
        /// <returns></returns>
        public IEnumerable<UdtTateguMawariKikakuInf> ReadTateguMawariKikakuList(WsPrintTypeBetsuFlgInf typeBetsuFlgInf) {
            IEnumerable<UdtTateguMawariKikakuInf> returnData = null;
            try {
                // ReadTateguMawariKikakuPrintList is also called by GetTateguMawariKikakuList. The
                // two callers differ in KINO_NO and in status constants.
                using (DataBaseAccess accessA = this.getDataBaseAccess(
                    typeof(ProcedureConstant.ReadTateguMawariKikakuPrintList).Name,
                    typeBetsuFlgInf.DBConnection.InstanceName,
                    typeBetsuFlgInf.DBConnection.UserName,
                    typeBetsuFlgInf.DBConnection.Password,
                    typeBetsuFlgInf.BukenName)) {
                    // KINO_NO 5 here; GetTateguMawariKikakuList sends 7 to the same procedure.
                    accessA.SetParam("KINO_NO", SqlDbType.Int, 5);
                    accessA.SetParam("TYPE_BETSU_FLG", SqlDbType.Bit, typeBetsuFlgInf.TypeBetsuFlg);
                    returnData = accessA.ExecProcedure<UdtTateguMawariKikakuInf>();
                    if (accessA.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS) {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_TATEGU_MAWARI_KIKAKU_LIST.SUCCESS);
                    } else {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_TATEGU_MAWARI_KIKAKU_LIST.DB_ERR);
                    }
                }
            } catch {
                this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_TATEGU_MAWARI_KIKAKU_LIST.DB_ERR);
            }

            return returnResponse(returnData);
        }
        #endregion

        #region 建具集計表本体印刷
        /// <summary>
        /// 建具集計表本体印刷データ集計
        /// </summary>
        /// <param name="typeBetsuFlgInf"></param>
        /// <returns></returns>
        public IEnumerable<UdtTateguHontaiShukeiInf> ReadTateguHontaiShukeiPrintList(WsPrintTypeBetsuFlgInf typeBetsuFlgInf) {
            IEnumerable<UdtTateguHontaiShukeiInf> returnData = null;

            try {
                // Unlike the four KINO_NO methods above, this read sends only TYPE_BETSU_FLG.
                using (DataBaseAccess accessA = this.getDataBaseAccess(
                    typeof(ProcedureConstant.ReadTateguHontaiShukeiList).Name,
                    typeBetsuFlgInf.DBConnection.InstanceName,
                    typeBetsuFlgInf.DBConnection.UserName,
                    typeBetsuFlgInf.DBConnection.Password,
                    typeBetsuFlgInf.BukenName)) {
                    accessA.SetParam("TYPE_BETSU_FLG", SqlDbType.Bit, typeBetsuFlgInf.TypeBetsuFlg);
                    returnData = accessA.ExecProcedure<UdtTateguHontaiShukeiInf>();
                    if (accessA.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS) {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_TATEGU_HONTAI_SHUKEI_PRINT_LIST.SUCCESS);
                    } else {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_TATEGU_HONTAI_SHUKEI_PRINT_LIST.DB_ERR);
                    }
                }
            } catch {
                this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_TATEGU_HONTAI_SHUKEI_PRINT_LIST.DB_ERR);
            }

            return returnResponse(returnData);
        }
        #endregion 

        #region 建具集計表 回別集計表
        /// <summary>
        /// 処理区分が「建具集計表」の場合
        /// </summary>
        /// <param name="typeBetsuFlgInf"></param>
        /// <returns></returns>
        public IEnumerable<UdtTateguHontaiInf> ReadTateguKaiBetsuShukeiList(WsPrintTypeBetsuFlgInf typeBetsuFlgInf) {
            IEnumerable<UdtTateguHontaiInf> returnData = null;

            try {

                // Returns UdtTateguHontaiInf rows from the per-round summary procedure, filtered
                // by the type flag only.
                using (DataBaseAccess accessA = this.getDataBaseAccess(
                    typeof(ProcedureConstant.ReadTateguKaiBetsuShukeiList).Name,
                    typeBetsuFlgInf.DBConnection.InstanceName,
                    typeBetsuFlgInf.DBConnection.UserName,
                    typeBetsuFlgInf.DBConnection.Password,
                    typeBetsuFlgInf.BukenName)) {
                    accessA.SetParam("TYPE_BETSU_FLG", SqlDbType.Bit, typeBetsuFlgInf.TypeBetsuFlg);
                    returnData = accessA.ExecProcedure<UdtTateguHontaiInf>();
                    if (accessA.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS) {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_TATEGU_KAI_BETSU_SHUKEIHYO_LIST.SUCCESS);
                    } else {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_TATEGU_KAI_BETSU_SHUKEIHYO_LIST.DB_ERR);
                    }
                }
            } catch {
                this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_READ_TATEGU_KAI_BETSU_SHUKEIHYO_LIST.DB_ERR);
            }

            return returnResponse(returnData);
        }
        #endregion

        #region 科目別鏡印刷

        /// <summary>
        /// 科目別鏡印刷データの検索処理を実施
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public IEnumerable<UdtKamokuKagamiInf> GetKamokuKagami(WsQueryBukenBase request) {
            // This method has no try/catch, and neither do the next three kamoku methods. An
            // exception from opening or executing therefore passes to the caller with no status
            // set here.
            IEnumerable<UdtKamokuKagamiInf> result = null;
            // The using block still disposes the access object when an exception escapes, even
            // without a catch.
            using (var db = this.getDataBaseAccess(
                typeof(ProcedureConstant.ReadKamokuKagamiList).Name
                , request.DBConnection.InstanceName
                , request.DBConnection.UserName
                , request.DBConnection.Password
                , request.BukenName)) {
                // No parameters; the procedure reads the project's data by connection and project
                // name alone.
                result = db.ExecProcedure<UdtKamokuKagamiInf>();
                if (db.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS) {
                    this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_GET_KAMOKU_KAGAMI.SUCCESS);
                } else {
                    this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_GET_KAMOKU_KAGAMI.DB_ERR);
                }
            }
            return returnResponse(result);
        }

        /// <summary>
        /// 科目別集計表印刷データの検索処理を実施
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public IEnumerable<UdtKamokuBetsuShukeiPrintInf> GetKamokuBetsuShukei(WsKamokuBetsuShukeiHyo request) {
            IEnumerable<UdtKamokuBetsuShukeiPrintInf> result = null;
            using (var db = this.getDataBaseAccess(
                typeof(ProcedureConstant.ReadKamokuBetsuShukeiPrintList).Name
                , request.DBConnection.InstanceName
                , request.DBConnection.UserName
                , request.DBConnection.Password
                , request.BukenName)) {
                // PrintInf is wrapped inline into a one-element list and sent as a one-row table
                // parameter. This is the same shape that ReadBuiShukeiYokoList builds in three
                // statements.
                db.SetParam("UdtPrintInf", SqlDbType.Structured, new List<UdtPrintInf>() { request.PrintInf }.List2DataTable());
                // PrintInf is the only input besides the connection. The result rows share their
                // record type with GetKaiKamokuBetsuShukei.
                result = db.ExecProcedure<UdtKamokuBetsuShukeiPrintInf>();
                if (db.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS) {
                    this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_GET_KAMOKUBETSU_SHUKEI.SUCCESS);
                } else {
                    this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_GET_KAMOKUBETSU_SHUKEI.DB_ERR);
                }
            }
            return returnResponse(result);
        }

        #endregion

        #region 科目別回鏡

        /// <summary>
        /// 科目別回鏡印刷データの検索処理を実施
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public IEnumerable<UdtKamokuKaiKagamiInf> GetKamokuKaiKagami(WsQueryBukenBase request) {
            IEnumerable<UdtKamokuKaiKagamiInf> result = null;
            // The per-round counterpart of GetKamokuKagami, with the same request type and no
            // parameters.
            using (var db = this.getDataBaseAccess(
                typeof(ProcedureConstant.ReadKamokuKaiKagamiList).Name
                , request.DBConnection.InstanceName
                , request.DBConnection.UserName
                , request.DBConnection.Password
                , request.BukenName)) {
                result = db.ExecProcedure<UdtKamokuKaiKagamiInf>();
                if (db.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS) {
                    this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_GET_KAMOKU_KAI_KAGAMI.SUCCESS);
                } else {
                    this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_GET_KAMOKU_KAI_KAGAMI.DB_ERR);
                }
            }
            return returnResponse(result);
        }

        /// <summary>
        /// 科目別回別集計表印刷データの検索処理を実施
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public IEnumerable<UdtKamokuBetsuShukeiPrintInf> GetKaiKamokuBetsuShukei(WsKamokuBetsuShukeiHyo request) {
            IEnumerable<UdtKamokuBetsuShukeiPrintInf> result = null;
            // This mirrors GetKamokuBetsuShukei with a different procedure. It has the same
            // request type, the same one-row PrintInf table and the same record type
            // UdtKamokuBetsuShukeiPrintInf.
            using (var db = this.getDataBaseAccess(
                typeof(ProcedureConstant.ReadKaiBetsuKamokuBetsuShukeiPrintList).Name
                , request.DBConnection.InstanceName
                , request.DBConnection.UserName
                , request.DBConnection.Password
                , request.BukenName)) {
                // The table parameter name UdtPrintInf is the same as in GetKamokuBetsuShukei;
                // only the procedure behind it changes.
                db.SetParam("UdtPrintInf", SqlDbType.Structured, new List<UdtPrintInf>() { request.PrintInf }.List2DataTable());
                result = db.ExecProcedure<UdtKamokuBetsuShukeiPrintInf>();
                if (db.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS) {
                    this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_GET_KAI_KAMOKUBETSU_SHUKEI.SUCCESS);
                } else {
                    this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_GET_KAI_KAMOKUBETSU_SHUKEI.DB_ERR);
                }
            }
            return returnResponse(result);
        }

        #endregion

        /// <summary>
        /// 帳票出力設定Option情報の検索処理を実施
        /// </summary>
        /// <param name="request">帳票出力Option設定 検索条件</param>
        /// <returns>Option情報取得結果</returns>
        public WsKamokuBetsuOption GetKamokuBetsuOption(WsQueryBukenBase request) {
            // Stays null unless the option read succeeds, so a DB_ERR response carries no option
            // object.
            WsKamokuBetsuOption returnData = null;
            using (var db = this.getDataBaseAccess(
                typeof(ProcedureConstant.ReadCalcOptionList).Name
                , request.DBConnection.InstanceName
                , request.DBConnection.UserName
                , request.DBConnection.Password
                , request.BukenName)) {
                // All options of the SHIAGE_KEISANSHO processing type are loaded in one call.
                // OPT_KBN and OPT_CD are sent as null, and the entries needed are then picked in
                // memory from groups 25, 21 and 26.
                db.SetParam("SHORI_KBN", SqlDbType.Int, FnCommonConstant.CAL_OPTION_SHORI_KBN.SHIAGE_KEISANSHO);
                db.SetParam("OPT_KBN", SqlDbType.Int, null);
                db.SetParam("OPT_CD", SqlDbType.Int, null);
                // The whole option list stays in memory for the lookups below. Each lookup filters
                // this list again by group and code.
                IEnumerable<UdtMstCalcOptionInf> calcOption = db.ExecProcedure<UdtMstCalcOptionInf>();
                if (db.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS) {
                    // Each property comes from one (OPT_KBN, OPT_CD) row's OPT_VALUE_1. For
                    // example, a row 25/7 with "2" gives KaiBetsuOutJun 2, and a missing row gives
                    // null. The bool properties are true only for the value 1. Codes 21/1 to 21/4
                    // are mapped here exactly as GetTateguShukeiOption maps them.
                    returnData = new WsKamokuBetsuOption() {
                        BuiNmOutKbn = this.optionValueToInt(calcOption, 25, 1),
                        BuiOutputKamoku = this.optionValueToInt(calcOption, 25, 2),
                        TatHontaiKikaku = this.optionValueToBool(calcOption, 25, 3),
                        TatMawariKikaku = this.optionValueToBool(calcOption, 25, 4),
                        MokKikaku = this.optionValueToBool(calcOption, 25, 5),
                        MokTosoKikaku = this.optionValueToBool(calcOption, 25, 6),
                        KaiBetsuOutJun = this.optionValueToInt(calcOption, 25, 7),
                        TatJozanKigo = this.optionValueToInt(calcOption, 25, 8),
                        TatSpaceTsumeFlg = this.optionValueToBool(calcOption, 25, 9),
                        TatWHFlg = this.optionValueToBool(calcOption, 25, 10),
                        TatSunpoShosu = this.optionValueToInt(calcOption, 21, 1),
                        TatKigoHenkan = this.optionValueToBool(calcOption, 21, 2),
                        KaiBetsuShukei = this.optionValueToBool(calcOption, 21, 3),
                        TatWHSunpo = this.optionValueToBool(calcOption, 21, 4),
                        ShiageSortJun = this.optionValueToInt(calcOption, 26, 4),
                    };
                    this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_GET_KAMOKUBETSU_OPTION.SUCCESS);
                } else {
                    // On failure returnData remains null; no partial option object is built from
                    // the rows that came back.
                    this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_GET_KAMOKUBETSU_OPTION.DB_ERR);
                }
            }
            return returnResponse(returnData);
        }

        /// <summary>
        /// Finds the first row with the given group and code. Returns true only when that row's
        /// OPT_VALUE_1 parses as the integer 1. A missing row, empty text, text such as "abc" or
        /// any other number such as 0 or 2 all give false, so a bool option has no separate unset
        /// state.
        /// </summary>
        private bool optionValueToBool(IEnumerable<UdtMstCalcOptionInf> calcOption, int kubun, int code) {
            // FirstOrDefault returns null when nothing matches; the option != null check below
            // turns that into false. If two rows share the same group and code, the one met first
            // in the list wins.
            var option = calcOption.Where(x => x.OPT_KBN == kubun && x.OPT_CD == code).FirstOrDefault();
            int value;
            return option != null
                && !string.IsNullOrEmpty(option.OPT_VALUE_1)
                && int.TryParse(option.OPT_VALUE_1, out value)
                && value == 1;
        }

        /// <summary>
        /// Same lookup as optionValueToBool, but returns the parsed OPT_VALUE_1 itself. It gives
        /// null when the row is missing, the text is empty or the text is not an integer. For
        /// example, "15" gives 15, "-3" gives -3, and "1.5" or "abc" give null.
        /// </summary>
        private int? optionValueToInt(IEnumerable<UdtMstCalcOptionInf> calcOption, int kubun, int code) {
            var option = calcOption.Where(x => x.OPT_KBN == kubun && x.OPT_CD == code).FirstOrDefault();
            int value;
            if (option != null && !string.IsNullOrEmpty(option.OPT_VALUE_1) && int.TryParse(option.OPT_VALUE_1, out value)) {
                return value;
            }
            return null;
        }

        /// <summary>
        /// Reads OPT_VALUE_2 instead of OPT_VALUE_1, so one option row can carry two numbers.
        /// GetShiageKeisanOption uses this for the ShiryoBui range ends. For example, a row 22/51
        /// holding "3" and "8" yields ShiryoBui1_YukaYaneS 3 and ShiryoBui1_YukaYaneE 8.
        /// </summary>
        private int? optionValue2ToInt(IEnumerable<UdtMstCalcOptionInf> calcOption, int kubun, int code) {
            var option = calcOption.Where(x => x.OPT_KBN == kubun && x.OPT_CD == code).FirstOrDefault();
            int value;
            if (option != null && !string.IsNullOrEmpty(option.OPT_VALUE_2) && int.TryParse(option.OPT_VALUE_2, out value)) {
                return value;
            }
            return null;
        }

        #region 仕上計算書
        /// <summary>
        /// 仕上計算書印刷の部屋情報を取得する処理
        /// </summary>
        /// <param name="prm"></param>
        /// <returns></returns>
        public IEnumerable<UdtShiageKeisanHeyaInf> GetShiageKeisanHeyaInf(WsPrintTypeBetsuFlgInf prm) {
            // This method, GetShotZahyoInf, GetHashiraKataInf and GetMemoryBukenInf each send only
            // TYPE_BETSU_FLG. GetShotInf and GetShotKonkyoInf take the same request type but send
            // no parameters.
            IEnumerable<UdtShiageKeisanHeyaInf> result = null;
            try {
                using (var db = this.getDataBaseAccess(
                    typeof(ProcedureConstant.ReadShiageKeisanshoHeyaList).Name
                    , prm.DBConnection.InstanceName
                    , prm.DBConnection.UserName
                    , prm.DBConnection.Password
                    , prm.BukenName)) {
                    db.SetParam("TYPE_BETSU_FLG", SqlDbType.Bit, prm.TypeBetsuFlg);
                    result = db.ExecProcedure<UdtShiageKeisanHeyaInf>();
                    if (db.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS) {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_GET_SHIAGE_KEISAN_HEYA_INF.SUCCESS);
                    } else {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_GET_SHIAGE_KEISAN_HEYA_INF.DB_ERR);
                    }
                }
            } catch {
                this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_GET_SHIAGE_KEISAN_HEYA_INF.DB_ERR);
            }

            return returnResponse(result);
        }

        /// <summary>
        /// 仕上計算書印刷の明細情報を取得する処理
        /// </summary>
        /// <param name="prm"></param>
        /// <returns></returns>
        public WsShiageKeisanMeisai GetShiageKeisanMeisaiInf(WsShiageKeisanMeisai prm) {
            // The response starts with the request's connection, type flag and project name;
            // UserNm is not copied. MeisaiData is set below only on success, and SplitCount only
            // on a successful first call.
            WsShiageKeisanMeisai returnData = new WsShiageKeisanMeisai() {
                DBConnection = prm.DBConnection,
                TypeBetsuFlg = prm.TypeBetsuFlg,
                BukenName = prm.BukenName,
            };
            // Raw rows from whichever procedure ran. On a multi-page first call, only the first
            // page of them goes into the response.
            IEnumerable<UdtShiageKeisanMeisaiInf> meisaiData = null;

            // The request's SplitCount selects the mode. 0 means a first call, which runs the full
            // detail procedure and returns the first page plus the page count. Any other value is
            // the page number, counting the first page as 0, fetched through the split procedure.
            // For example, with a page size of 1000, SplitCount 1 asks for offset 1000 and
            // SplitCount 2 for offset 2000.
            if (prm.SplitCount == 0) {
                #region 初回アクセス
                try {
                    using (var db = this.getDataBaseAccess(
                        typeof(ProcedureConstant.ReadShiageKeisanshoMeisaiList).Name
                        , prm.DBConnection.InstanceName
                        , prm.DBConnection.UserName
                        , prm.DBConnection.Password
                        , prm.BukenName)) {
                        db.SetParam("TYPE_BETSU_FLG", SqlDbType.Bit, prm.TypeBetsuFlg);
                        // USER_NM comes from the request's UserNm. The split read and
                        // DeleteWKShiageKeisanshoMeisai send the same parameter from the same
                        // request field.
                        db.SetParam("USER_NM", SqlDbType.NVarChar, prm.UserNm);
                        meisaiData = db.ExecProcedure<UdtShiageKeisanMeisaiInf>();
                        if (db.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS) {
                            this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_GET_SHIAGE_KEISAN_MEISAI_INF.SUCCESS);

                            // 明細の件数を指定件数で割った結果を返す(他のデータがいくつか表示されるとの話だったので最初に作成したデータをふりわける)
                            int remainder = 0;
                            // Page count is the row count divided by the configured page size,
                            // rounded up by the remainder check. For example, 2,500 rows with page
                            // size 1,000 give quotient 2 and remainder 500, so 3 pages. Exactly
                            // 2,000 rows give 2 pages, and no rows give 0. A page size of 0 throws
                            // DivideByZeroException, and the catch then replaces the SUCCESS set
                            // above with DB_ERR.
                            int splitCount = Math.DivRem(meisaiData.Count(), Settings.Default.SPLIT_READ_KEISANSHO_MEISAI_COUNT, out remainder);
                            // Any leftover rows add one more, shorter page.
                            if (remainder > 0) {
                                splitCount++;
                            }

                            // The page count goes back to the caller and is not kept on the
                            // server; later calls send the page number they want in SplitCount.
                            returnData.SplitCount = splitCount;
                            if (splitCount > 1) {
                                // With more than one page, only the first page-size rows are
                                // returned now. The rest are not cached here; they are read again
                                // through the split procedure on later calls.
                                returnData.MeisaiData = meisaiData.Take(Settings.Default.SPLIT_READ_KEISANSHO_MEISAI_COUNT);
                            } else {
                                // With one page or none, all rows are returned, including an empty
                                // result with SplitCount 0.
                                returnData.MeisaiData = meisaiData;
                            }
                        } else {
                            this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_GET_SHIAGE_KEISAN_MEISAI_INF.DB_ERR);
                        }
                    }
                } catch {
                    this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_GET_SHIAGE_KEISAN_MEISAI_INF.DB_ERR);
                }
                #endregion

            } else {
                #region 分割アクセス
                try {
                    // Paged read: the split procedure receives an offset and a row count and
                    // returns that slice.
                    using (var db = this.getDataBaseAccess(
                        typeof(ProcedureConstant.ReadShiageKeisanshoMeisaiListSplit).Name
                        , prm.DBConnection.InstanceName
                        , prm.DBConnection.UserName
                        , prm.DBConnection.Password
                        , prm.BukenName)) {
                        db.SetParam("TYPE_BETSU_FLG", SqlDbType.Bit, prm.TypeBetsuFlg);
                        db.SetParam("USER_NM", SqlDbType.NVarChar, prm.UserNm);
                        // OFFSET_ROWS is the page number times the page size, so SplitCount 3 with
                        // size 1000 skips 3000 rows. The product is plain int arithmetic, which
                        // wraps around on overflow unless overflow checking is on.
                        db.SetParam("OFFSET_ROWS", SqlDbType.Int, (prm.SplitCount * Settings.Default.SPLIT_READ_KEISANSHO_MEISAI_COUNT));
                        // NEXT_ROWS is the same page-size setting used to cut the first page, so
                        // both branches use the same page boundaries.
                        db.SetParam("NEXT_ROWS", SqlDbType.Int, Settings.Default.SPLIT_READ_KEISANSHO_MEISAI_COUNT);
                        meisaiData = db.ExecProcedure<UdtShiageKeisanMeisaiInf>();
                        if (db.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS) {
                            this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_GET_SHIAGE_KEISAN_MEISAI_INF.SUCCESS);
                            // SplitCount is not set on this branch; the response keeps whatever
                            // value the object initializer above leaves it with.
                            returnData.MeisaiData = meisaiData;
                        } else {
                            this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_GET_SHIAGE_KEISAN_MEISAI_INF.DB_ERR);
                        }
                    }
                } catch {
                    this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_GET_SHIAGE_KEISAN_MEISAI_INF.DB_ERR);
                }
                #endregion

            }
            // Forces a full collection, waits for pending finalizers, then collects again so
            // objects freed by those finalizers are reclaimed too. This runs on every call that
            // gets this far, after either branch and whether it succeeded or failed.
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
            System.GC.Collect();
            return returnResponse(returnData);
        }

        /// <summary>
        /// 仕上計算書印刷に使用したデータの削除を行う
        /// </summary>
        /// <param name="prm"></param>
        public void DeleteWKShiageKeisanshoMeisai(WsShiageKeisanMeisai prm) {
            // On a reference-mode connection, nothing is deleted and no database access is opened.
            // SUCCESS is set and the response sent at once.
            if (prm.DBConnection.IsReferenceModeServer) {
                this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_GET_SHIAGE_KEISAN_MEISAI_INF.SUCCESS);
                returnResponse();
                return;
            }
            try {
                using (var db = this.getDataBaseAccess(
                    typeof(ProcedureConstant.DeleteWKShiageKeisanshoMeisai).Name
                    , prm.DBConnection.InstanceName
                    , prm.DBConnection.UserName
                    , prm.DBConnection.Password
                    , prm.BukenName)) {
                    // Deletes by USER_NM, the same request field the two detail reads send.
                    db.SetParam("USER_NM", SqlDbType.NVarChar, prm.UserNm);
                    // The non-generic ExecProcedure is used because no rows are read back; only
                    // ReturnValue decides the status.
                    db.ExecProcedure();
                    if (db.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS) {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_GET_SHIAGE_KEISAN_MEISAI_INF.SUCCESS);
                    } else {
                        // The status constants here are the MEISAI_INF group that
                        // GetShiageKeisanMeisaiInf also sets.
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_GET_SHIAGE_KEISAN_MEISAI_INF.DB_ERR);
                    }
                }
            } catch {
                this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_GET_SHIAGE_KEISAN_MEISAI_INF.DB_ERR);
            }

            // No data is returned; the status is the only result, also after a caught exception.
            returnResponse();
        }

        /// <summary>
        /// 仕上計算書印刷のショットー座標データを取得する処理
        /// </summary>
        /// <param name="prm"></param>
        /// <returns></returns>
        public IEnumerable<UdtShotZahyoInf> GetShotZahyoInf(WsPrintTypeBetsuFlgInf prm) {
            // Shot coordinate rows, filtered by the type flag.
            IEnumerable<UdtShotZahyoInf> result = null;
            try {
                using (var db = this.getDataBaseAccess(
                    typeof(ProcedureConstant.ReadShiageKeisanshoShotZahyoList).Name
                    , prm.DBConnection.InstanceName
                    , prm.DBConnection.UserName
                    , prm.DBConnection.Password
                        , prm.BukenName)) {
                    db.SetParam("TYPE_BETSU_FLG", SqlDbType.Bit, prm.TypeBetsuFlg);
                    result = db.ExecProcedure<UdtShotZahyoInf>();
                    if (db.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS) {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_GET_SHOT_ZAHYO_INF.SUCCESS);
                    } else {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_GET_SHOT_ZAHYO_INF.DB_ERR);
                    }
                }
            } catch {
                this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_GET_SHOT_ZAHYO_INF.DB_ERR);
            }

            return returnResponse(result);
        }

        /// <summary>
        /// 仕上計算書印刷のショットー情報を取得する処理
        /// </summary>
        /// <param name="prm"></param>
        /// <returns></returns>
        public IEnumerable<UdtShotInf> GetShotInf(WsPrintTypeBetsuFlgInf prm) {
            // GetShotInf and GetShotKonkyoInf read every row their procedures return; the
            // request's TypeBetsuFlg is not sent.
            IEnumerable<UdtShotInf> result = null;
            try {
                using (var db = this.getDataBaseAccess(
                    typeof(ProcedureConstant.ReadShotAllList).Name
                    , prm.DBConnection.InstanceName
                    , prm.DBConnection.UserName
                    , prm.DBConnection.Password
                    , prm.BukenName)) {
                    // No parameters are set before this call, unlike GetShotZahyoInf.
                    result = db.ExecProcedure<UdtShotInf>();
                    if (db.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS) {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_GET_SHOT_INF.SUCCESS);
                    } else {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_GET_SHOT_INF.DB_ERR);
                    }
                }
            } catch {
                this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_GET_SHOT_INF.DB_ERR);
            }

            return returnResponse(result);
        }

        /// <summary>
        /// 仕上計算書印刷のショットー根拠情報を取得する処理
        /// </summary>
        /// <param name="prm"></param>
        /// <returns></returns>
        public IEnumerable<UdtShotKonkyoInf> GetShotKonkyoInf(WsPrintTypeBetsuFlgInf prm) {
            IEnumerable<UdtShotKonkyoInf> result = null;
            try {
                using (var db = this.getDataBaseAccess(
                    typeof(ProcedureConstant.ReadShotKonkyoAllList).Name
                    , prm.DBConnection.InstanceName
                    , prm.DBConnection.UserName
                    , prm.DBConnection.Password
                    , prm.BukenName)) {
                    // Same pattern as GetShotInf, with no parameters, only a different procedure
                    // and record type.
                    result = db.ExecProcedure<UdtShotKonkyoInf>();
                    if (db.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS) {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_GET_SHOT_KONKYO_INF.SUCCESS);
                    } else {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_GET_SHOT_KONKYO_INF.DB_ERR);
                    }
                }
            } catch {
                this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_GET_SHOT_KONKYO_INF.DB_ERR);
            }

            return returnResponse(result);
        }

        /// <summary>
        /// 仕上計算書印刷の柱型情報を取得する処理
        /// </summary>
        /// <param name="prm"></param>
        /// <returns></returns>
        public IEnumerable<UdtHashiraGataInf> GetHashiraKataInf(WsPrintTypeBetsuFlgInf prm) {
            IEnumerable<UdtHashiraGataInf> result = null;
            try {
                // Pillar-shape rows, filtered only by TYPE_BETSU_FLG.
                using (var db = this.getDataBaseAccess(
                    typeof(ProcedureConstant.ReadShiageKeisanshoHashiraGataList).Name
                    , prm.DBConnection.InstanceName
                    , prm.DBConnection.UserName
                    , prm.DBConnection.Password
                    , prm.BukenName)) {
                    db.SetParam("TYPE_BETSU_FLG", SqlDbType.Bit, prm.TypeBetsuFlg);
                    result = db.ExecProcedure<UdtHashiraGataInf>();
                    if (db.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS) {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_GET_HASHIRA_KATA_INF.SUCCESS);
                    } else {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_GET_HASHIRA_KATA_INF.DB_ERR);
                    }
                }
            } catch {
                this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_GET_HASHIRA_KATA_INF.DB_ERR);
            }

            return returnResponse(result);
        }

        /// <summary>
        /// 仕上計算書印刷の図面ファイル名情報を取得する処理
        /// </summary>
        /// <param name="prm"></param>
        /// <returns></returns>
        public IEnumerable<UdtMemoryBukenInf> GetMemoryBukenInf(WsPrintTypeBetsuFlgInf prm) {
            IEnumerable<UdtMemoryBukenInf> result = null;
            try {
                // The procedure constant is ReadShiageKeisanshoMemoryShikiList; the rows map to
                // UdtMemoryBukenInf.
                using (var db = this.getDataBaseAccess(
                    typeof(ProcedureConstant.ReadShiageKeisanshoMemoryShikiList).Name
                    , prm.DBConnection.InstanceName
                    , prm.DBConnection.UserName
                    , prm.DBConnection.Password
                    , prm.BukenName)) {
                    db.SetParam("TYPE_BETSU_FLG", SqlDbType.Bit, prm.TypeBetsuFlg);
                    result = db.ExecProcedure<UdtMemoryBukenInf>();
                    if (db.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS) {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_GET_MEMORY_BUKEN_INF.SUCCESS);
                    } else {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_GET_MEMORY_BUKEN_INF.DB_ERR);
                    }
                }
            } catch {
                this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_GET_MEMORY_BUKEN_INF.DB_ERR);
            }

            return returnResponse(result);
        }

        /// <summary>
        /// 仕上計算書印刷に使用する印刷区分と建具出力順、がらみ出力順を取得する処理
        /// </summary>
        /// <param name="prm">検索条件</param>
        /// <returns>検索条件・Option情報</returns>
        public WsShiageKeisanOption GetShiageKeisanOption(WsQueryBukenBase prm) {
            // Stays null unless the option read succeeds.
            WsShiageKeisanOption returnData = null;
            try {
                using (var db = this.getDataBaseAccess(
                    typeof(ProcedureConstant.ReadCalcOptionList).Name
                    , prm.DBConnection.InstanceName
                    , prm.DBConnection.UserName
                    , prm.DBConnection.Password
                    , prm.BukenName)) {
                    db.SetParam("SHORI_KBN", SqlDbType.Int, FnCommonConstant.CAL_OPTION_SHORI_KBN.SHIAGE_KEISANSHO);
                    // Only group 22 is requested from the procedure, so every lookup below has to
                    // use group 22. A lookup with another group would find nothing and yield false
                    // or null.
                    db.SetParam("OPT_KBN", SqlDbType.Int, 22);
                    db.SetParam("OPT_CD", SqlDbType.Int, null);
                    IEnumerable<UdtMstCalcOptionInf> calcOption = db.ExecProcedure<UdtMstCalcOptionInf>();
                    // The check is written negated compared with most methods above, but the
                    // outcome is the same: DB_ERR leaves returnData null, and success builds the
                    // option object.
                    if (db.ReturnValue != SqlServerConstant.RETURN_VALUE.SUCCESS) {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_GET_SHIAGE_KEISANSHO_OPTION.DB_ERR);
                    } else {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_GET_SHIAGE_KEISANSHO_OPTION.SUCCESS);
                        // Each property maps to a group-22 code. Each S/E pair reads OPT_VALUE_1
                        // and OPT_VALUE_2 of one row; for example, code 55 gives ShiryoBui1_KabeS
                        // and ShiryoBui1_KabeE. Codes 1–3, 19–27 and 50–60 are read; rows with any
                        // other code are ignored.
                        returnData = new WsShiageKeisanOption() {
                            GyokeiOutFlg = this.optionValueToBool(calcOption, 22, 2),
                            ZogenTategu = this.optionValueToInt(calcOption, 22, 3),
                            HeyaSunpoOutFlg = this.optionValueToBool(calcOption, 22, 19),
                            ZogenKigoOutput = this.optionValueToInt(calcOption, 22, 20),
                            HeyaKeijoOutFlg = this.optionValueToBool(calcOption, 22, 21),
                            KikakuOutFlg = this.optionValueToBool(calcOption, 22, 22),
                            BashoMeishoOut = this.optionValueToInt(calcOption, 22, 23),
                            YaneKobaiKeta = this.optionValueToInt(calcOption, 22, 24),
                            ShiryoSuryoOutFlg = this.optionValueToBool(calcOption, 22, 25),
                            MinusShiageOutFlg = this.optionValueToBool(calcOption, 22, 26),
                            TateguKigoSuryoGen = this.optionValueToInt(calcOption, 22, 50),
                            ShiryoBui1_YukaYaneS = this.optionValueToInt(calcOption, 22, 51),
                            ShiryoBui1_YukaYaneE = this.optionValue2ToInt(calcOption, 22, 51),
                            ShiryoBui2_YukaYaneS = this.optionValueToInt(calcOption, 22, 52),
                            ShiryoBui2_YukaYaneE = this.optionValue2ToInt(calcOption, 22, 52),
                            ShiryoBui1_HabakiYaneS = this.optionValueToInt(calcOption, 22, 53),
                            ShiryoBui1_HabakiYaneE = this.optionValue2ToInt(calcOption, 22, 53),
                            ShiryoBui2_HabakiYaneS = this.optionValueToInt(calcOption, 22, 54),
                            ShiryoBui2_HabakiYaneE = this.optionValue2ToInt(calcOption, 22, 54),
                            ShiryoBui1_KabeS = this.optionValueToInt(calcOption, 22, 55),
                            ShiryoBui1_KabeE = this.optionValue2ToInt(calcOption, 22, 55),
                            ShiryoBui2_KabeS = this.optionValueToInt(calcOption, 22, 56),
                            ShiryoBui2_KabeE = this.optionValue2ToInt(calcOption, 22, 56),
                            ShiryoBui1_TenjoS = this.optionValueToInt(calcOption, 22, 57),
                            ShiryoBui1_TenjoE = this.optionValue2ToInt(calcOption, 22, 57),
                            ShiryoBui2_TenjoS = this.optionValueToInt(calcOption, 22, 58),
                            ShiryoBui2_TenjoE = this.optionValue2ToInt(calcOption, 22, 58),
                            ShiryoBui1_MawariFuchiS = this.optionValueToInt(calcOption, 22, 59),
                            ShiryoBui1_MawariFuchiE = this.optionValue2ToInt(calcOption, 22, 59),
                            ShiryoBui2_MawariFuchiS = this.optionValueToInt(calcOption, 22, 60),
                            ShiryoBui2_MawariFuchiE = this.optionValue2ToInt(calcOption, 22, 60),
                            SankakuKonkyoOutFlg = this.optionValueToBool(calcOption, 22, 27),
                            JyousanKigoOutFlg = this.optionValueToInt(calcOption, 22, 1),
                        };
                    }
                }
            } catch {
                // An exception after SUCCESS was set, for example while building the option
                // object, replaces that status with DB_ERR.
                this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_GET_SHIAGE_KEISANSHO_OPTION.DB_ERR);
            }
            return returnResponse(returnData);
        }
        #endregion

        #region 建具集計表印刷
        /// <summary>
        /// 帳票出力設定Option情報の検索処理を実施
        /// </summary>
        /// <param name="prm">帳票出力Option設定 検索条件</param>
        /// <returns>Option情報取得結果</returns>
        public WsTateguShukeiOption GetTateguShukeiOption(WsQueryBukenBase prm) {
            WsTateguShukeiOption returnData = null;
            try {
                using (var db = this.getDataBaseAccess(
                    typeof(ProcedureConstant.ReadCalcOptionList).Name
                    , prm.DBConnection.InstanceName
                    , prm.DBConnection.UserName
                    , prm.DBConnection.Password
                    , prm.BukenName)) {
                    db.SetParam("SHORI_KBN", SqlDbType.Int, FnCommonConstant.CAL_OPTION_SHORI_KBN.SHIAGE_KEISANSHO);
                    // Only group 21 is requested. GetKamokuBetsuOption reads codes 1–4 of this
                    // group too, with the same types: int, bool, bool, bool.
                    db.SetParam("OPT_KBN", SqlDbType.Int, 21);
                    db.SetParam("OPT_CD", SqlDbType.Int, null);
                    IEnumerable<UdtMstCalcOptionInf> calcOption = db.ExecProcedure<UdtMstCalcOptionInf>();
                    if (db.ReturnValue != SqlServerConstant.RETURN_VALUE.SUCCESS) {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_GET_TATEGU_KEISANSHO_OPTION.DB_ERR);
                    } else {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_GET_TATEGU_KEISANSHO_OPTION.SUCCESS);
                        // For example, a code-2 row with OPT_VALUE_1 "1" gives TateguKigoHenkan
                        // true, while "0" or a missing row gives false. SunpoMarumeKeta stays null
                        // when code 1 is missing or not an integer.
                        returnData = new WsTateguShukeiOption() {
                            SunpoMarumeKeta = this.optionValueToInt(calcOption, 21, 1),
                            TateguKigoHenkan = this.optionValueToBool(calcOption, 21, 2),
                            KaiBetsuShukeiFlg = this.optionValueToBool(calcOption, 21, 3),
                            KikakuWHSunpoFlg = this.optionValueToBool(calcOption, 21, 4)
                        };
                    }
                }
            } catch {
                this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_GET_TATEGU_KEISANSHO_OPTION.DB_ERR);
            }
            return returnResponse(returnData);
        }

        /// <summary>
        /// 物件別明細印刷一覧を取得する処理を実施
        /// </summary>
        /// <param name="typeBetsuFlgInf">印刷条件</param>
        /// <returns>物件別明細情報の一覧</returns>
        public IEnumerable<UdtTateguShukeiInf> GetTateguShukeiPrintList(WsPrintTypeBetsuFlgInf typeBetsuFlgInf) {
            IEnumerable<UdtTateguShukeiInf> returnData = null;
            try {
                // Per-item rows for the fittings summary, filtered only by the type flag.
                using (var db = this.getDataBaseAccess(
                    typeof(ProcedureConstant.ReadTateguShukeiList).Name
                    , typeBetsuFlgInf.DBConnection.InstanceName
                    , typeBetsuFlgInf.DBConnection.UserName
                    , typeBetsuFlgInf.DBConnection.Password
                    , typeBetsuFlgInf.BukenName)) {
                    db.SetParam("TYPE_BETSU_FLG", SqlDbType.Bit, typeBetsuFlgInf.TypeBetsuFlg);
                    returnData = db.ExecProcedure<UdtTateguShukeiInf>();
                    if (db.ReturnValue != SqlServerConstant.RETURN_VALUE.SUCCESS) {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_GET_TATEGU_SHUKEI_PRINT_LIST.DB_ERR);
                    } else {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_GET_TATEGU_SHUKEI_PRINT_LIST.SUCCESS);
                    }
                }
            } catch {
                this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_GET_TATEGU_SHUKEI_PRINT_LIST.DB_ERR);
            }
            return returnResponse(returnData);
        }

        /// <summary>
        /// 建具集計表印刷の廻り規格印刷を取得する処理を実施
        /// </summary>
        /// <param name="typeBetsuFlgInf">印刷条件</param>
        /// <returns>廻り規格情報ののリスト</returns>
        public IEnumerable<UdtTateguMawariKikakuInf> GetTateguMawariKikakuList(WsPrintTypeBetsuFlgInf typeBetsuFlgInf) {
            IEnumerable<UdtTateguMawariKikakuInf> returnData = null;
            try {
                // This is the procedure that ReadTateguMawariKikakuList calls with KINO_NO 5. This
                // method sends 7 and reports through the GET_ status constants, not the READ_
                // ones.
                using (var db = this.getDataBaseAccess(
                    typeof(ProcedureConstant.ReadTateguMawariKikakuPrintList).Name
                    , typeBetsuFlgInf.DBConnection.InstanceName
                    , typeBetsuFlgInf.DBConnection.UserName
                    , typeBetsuFlgInf.DBConnection.Password
                    , typeBetsuFlgInf.BukenName)) {
                    // KINO_NO is fixed at 7 here.
                    db.SetParam("KINO_NO", SqlDbType.Int, 7);
                    db.SetParam("TYPE_BETSU_FLG", SqlDbType.Bit, typeBetsuFlgInf.TypeBetsuFlg);
                    returnData = db.ExecProcedure<UdtTateguMawariKikakuInf>();
                    if (db.ReturnValue != SqlServerConstant.RETURN_VALUE.SUCCESS) {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_GET_TATEGU_MAWARI_KIKAKU_LIST.DB_ERR);
                    } else {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_GET_TATEGU_MAWARI_KIKAKU_LIST.SUCCESS);
                    }
                }
            } catch {
                this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_GET_TATEGU_MAWARI_KIKAKU_LIST.DB_ERR);
            }

            return returnResponse(returnData);
        }
        #endregion

        #region 物件別集計表印刷
        /// <summary>
        /// 物件別集計表印刷のOption情報の検索処理を実施
        /// </summary>
        /// <param name="bukenBase">物件別集計表印刷のOption設定 検索条件</param>
        /// <returns>Option情報取得結果</returns>
        public WsBuiShukeiOption GetBuiShukeiOption(WsQueryBukenBase bukenBase) {
            // Like GetKamokuBetsuOption, this has no try/catch. An exception from the database
            // layer reaches the caller, and the option object is left null.
            WsBuiShukeiOption returnData = null;
            IEnumerable<UdtMstCalcOptionInf> OptionData = null;
            using (var db = this.getDataBaseAccess(
                typeof(ProcedureConstant.ReadCalcOptionList).Name
                , bukenBase.DBConnection.InstanceName
                , bukenBase.DBConnection.UserName
                , bukenBase.DBConnection.Password
                , bukenBase.BukenName)) {
                db.SetParam("SHORI_KBN", SqlDbType.Int, FnCommonConstant.CAL_OPTION_SHORI_KBN.SHIAGE_KEISANSHO);
                // OPT_KBN and OPT_CD are null, so every option group of SHIAGE_KEISANSHO is
                // loaded. Groups 24 and 26 are then picked in memory.
                db.SetParam("OPT_KBN", SqlDbType.Int, null);
                db.SetParam("OPT_CD", SqlDbType.Int, null);
                OptionData = db.ExecProcedure<UdtMstCalcOptionInf>();
                if (db.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS) {
                    // The status constant is the TATEGU_SHUKEI_OPTION group.
                    this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_GET_TATEGU_SHUKEI_OPTION.SUCCESS);
                    // Code 24/4 fills SuryoKuhakuGyoFlg, a property name that
                    // ReadBuiShukeiTateList sends as SURYO_KUHAKU_UMU_FLG. Code 24/3 fills
                    // ShiageListOutJun, which the horizontal report sends as
                    // SHIAGE_LIST_OUTPUT_JUN. Code 26/4 is read here as ShiageCdSort and in
                    // GetKamokuBetsuOption as ShiageSortJun. Code 24/6 is not read.
                    returnData = new WsBuiShukeiOption() {
                        ShiageListOutColumns = this.optionValueToInt(OptionData, 24, 1),
                        KuhakuColumFlg = this.optionValueToBool(OptionData, 24, 2),
                        ShiageListOutJun = this.optionValueToInt(OptionData, 24, 3),
                        SuryoKuhakuGyoFlg = this.optionValueToBool(OptionData, 24, 4),
                        KikakuFukusuOutFlg = this.optionValueToBool(OptionData, 24, 5),
                        BashoNmOut = this.optionValueToInt(OptionData, 24, 7),
                        ShiageCdSort = this.optionValueToInt(OptionData, 26, 4)
                    };
                } else {
                    this.setStatus(ServiceStatusConstant.P010_PRINT_CSV_GET_TATEGU_SHUKEI_OPTION.DB_ERR);
                }
            }
            return returnResponse(returnData);
        }
        #endregion

    }
}
