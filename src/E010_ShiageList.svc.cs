/*
 * Runs stored procedures for each service request and returns the result through the base class.
 * Most methods follow the same path. getDataBaseAccess opens a command for a procedure named after
 * a ProcedureConstant nested type, using the request's instance, user and password, and usually
 * its BukenName. The method then sets parameters, runs ExecProcedure and compares ReturnValue with
 * SUCCESS to pick a status through setStatus, and returnResponse ends the call. Each method calls
 * setStatus before returnResponse. The write methods return early with a normal status when the
 * connection is in reference mode. GetShiageListData instead reads one options row first, then
 * runs many master reads on parallel tasks that fill one shared response object.
 */
namespace K_FN_SERVER {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.ServiceModel;
    using System.Threading.Tasks;
    using K_FN_COMMON_LIB.Constant;
    using K_FN_COMMON_LIB.DataObject.UserDataType;
    using K_FN_COMMON_LIB.DataObject.WebService;
    using K_FN_SERVER.Base;
    using K_FN_SERVER_LIB.Constant.Procedure;
    using SYMETEC_COMMON_LIB.Utility;
    using SYMETEC_SERVER_LIB.Constant;
    using SYMETEC_SERVER_LIB.DataBase;
    using static K_FN_COMMON_LIB.Constant.ServiceStatusConstant;

    /// <summary>
    /// Holds no fields of its own. Each method works only from its request object and the helpers
    /// inherited from KFnServiceBase, so separate calls share no state through this class.
    /// </summary>
    public class E010_ShiageList : KFnServiceBase, IE010_ShiageList {

        #region 【明細一覧】
        #region --- 【検索】 明細件数

        /// <summary>
        /// Returns the count that ReadRecordCount reports for the request's SHORI_KBN. When the
        /// procedure succeeds, First and Value require at least one row whose RECORD_COUNT is
        /// non-null, otherwise they throw.
        /// </summary>
        public int GetShiageListCount(WsQueryShiageList ws) {
            // Stays 0 unless the procedure succeeds. A failed read therefore returns 0 with
            // ERROR_READ_DB, and a successful read whose first row holds 42 returns 42.
            int result = 0;
            IEnumerable<UdtRecordCount> recordCount = null;

            using (DataBaseAccess cmd = this.getDataBaseAccess(typeof(ProcedureConstant.ReadRecordCount).Name,
                                                               ws.DBConnection.InstanceName,
                                                               ws.DBConnection.UserName,
                                                               ws.DBConnection.Password,
                                                               ws.BukenName)) {

                // SHORI_KBN is the only parameter, and it is passed as an Int straight from the
                // request.
                cmd.SetParam("SHORI_KBN", SqlDbType.Int, ws.SHORI_KBN);
                recordCount = cmd.ExecProcedure<UdtRecordCount>();

                if (cmd.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS) {

                    // 取得したレコードの件数を格納
                    this.setStatus(E010_GET_SHIAGE_LIST_COUNT.NORMAL);
                    // Only the first row is used; any further rows the procedure returns are
                    // ignored.
                    result = recordCount.First().RECORD_COUNT.Value;

                } else {
                    // On this branch recordCount is never read, so an empty or missing result
                    // cannot throw here.
                    this.setStatus(E010_GET_SHIAGE_LIST_COUNT.ERROR_READ_DB);
                }
            }

            // The count goes back in both branches. Only the status set above tells a failure
            // (value 0) apart from a real count of zero.
            return this.returnResponse(result);
        }

        #endregion

        #region --- 【検索】 明細データ

        /// <summary>
        /// Reads the detail rows for one SHORI_KBN and BUI_CD_KBN pair through
        /// ReadShiageListSaimokuList and returns them as the procedure produced them.
        /// </summary>
        public IEnumerable<UdtShiageListSaimokuInf> ReadSaimokuList(WsQueryShiageList ws) {
            IEnumerable<UdtShiageListSaimokuInf> result = null;

            using (DataBaseAccess cmd = getDataBaseAccess(typeof(ProcedureConstant.ReadShiageListSaimokuList).Name,
                                                          ws.DBConnection.InstanceName,
                                                          ws.DBConnection.UserName,
                                                          ws.DBConnection.Password,
                                                          ws.BukenName)) {
                cmd.SetParam("SHORI_KBN", SqlDbType.Int, ws.SHORI_KBN);
                cmd.SetParam("BUI_CD_KBN", SqlDbType.Int, ws.BUI_CD_KBN);
                // The rows are returned even when the return value is not SUCCESS. Only the
                // status tells the caller that the read failed.
                result = cmd.ExecProcedure<UdtShiageListSaimokuInf>();

                // ストアドプロシージャの戻り値を取得
                if (cmd.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS) {
                    this.setStatus(E010_READ_SAIMOKU_LIST.NORMAL);

                } else {
                    this.setStatus(E010_READ_SAIMOKU_LIST.ERROR_READ_DB);
                }
            }

            // result is whatever ExecProcedure returned, so its content does not depend on the
            // status set above.
            return this.returnResponse(result);
        }
        #endregion
        #endregion

        #region --- 【登録】

        /// <summary>
        /// Saves the list data in one of two ways, chosen by BukenName. With no BukenName the
        /// connection is opened without one and only two list tables are sent. Otherwise the buken
        /// connection receives three tables plus the learning flag and the room settings. Each list
        /// is converted with List2DataTable and sent as a Structured (table-valued) parameter.
        /// </summary>
        public void WriteShiageList(WsRegisterShiageList ws) {
            // 参照モードの場合は、DB更新無しでOKとする
            if (ws.DBConnection.IsReferenceModeServer == true) {
                // Reference mode reports NORMAL without opening any connection, so nothing is
                // written. Because a real write also ends in NORMAL, the status alone does not
                // show which of the two happened.
                this.setStatus(E010_WRITE_SHIAGE_LIST.NORMAL);
                this.returnResponse();
                return;
            }

            // 物件名が設定されていない場合は、共通DBに書き込みを行う
            if (string.IsNullOrEmpty(ws.BukenName) == true) {

                // The four-argument overload passes no BukenName. ShiageListSaimokuInf, IsLearning
                // and RoomInf are not sent on this path even when the request carries them.
                using (DataBaseAccess cmd = this.getDataBaseAccess(typeof(ProcedureConstant.WriteShiageListDB).Name,
                                                                   ws.DBConnection.InstanceName,
                                                                   ws.DBConnection.UserName,
                                                                   ws.DBConnection.Password)) {
                    // パラメータをセット
                    cmd.SetParam("UdtShiageListInf", SqlDbType.Structured, ws.ShiageListInf.List2DataTable());
                    // Both tables are built from the request lists at call time, and the procedure
                    // receives them in the same call.
                    cmd.SetParam("UdtShiageListKikakuInf", SqlDbType.Structured, ws.ShiageListKikakuInf.List2DataTable());

                    // プロシージャを実行する
                    cmd.ExecProcedure();

                    // ストアドプロシージャの戻り値を取得
                    if (cmd.ReturnValue != SqlServerConstant.RETURN_VALUE.SUCCESS) {
                        this.setStatus(E010_WRITE_SHIAGE_LIST.ERROR_WRITE_DB);

                    } else {
                        this.setStatus(E010_WRITE_SHIAGE_LIST.NORMAL);
                    }
                }

            } else {

                // BukenName is non-empty here, so the procedure runs against that buken's
                // connection.
                using (DataBaseAccess cmd = this.getDataBaseAccess(typeof(ProcedureConstant.WriteShiageList).Name,
                                                                   ws.DBConnection.InstanceName,
                                                                   ws.DBConnection.UserName,
                                                                   ws.DBConnection.Password,
                                                                   ws.BukenName)) {

                    // パラメータをセット
                    cmd.SetParam("UdtShiageListInf", SqlDbType.Structured, ws.ShiageListInf.List2DataTable());
                    cmd.SetParam("UdtShiageListKikakuInf", SqlDbType.Structured, ws.ShiageListKikakuInf.List2DataTable());
                    // The detail table is sent only on this path, not on the branch without a
                    // BukenName.
                    cmd.SetParam("UdtShiageListSaimokuInf", SqlDbType.Structured, ws.ShiageListSaimokuInf.List2DataTable());
                    // IsLearning is passed as a bit to GAKUSHUMST_TOROKU.
                    cmd.SetParam("GAKUSHUMST_TOROKU", SqlDbType.Bit, ws.IsLearning);


                    // RoomInf is optional. When it is present, its TYPE_BETSU_FLG and
                    // SHIAGE_HEYA_NO are sent. When it is null, both parameters are still declared
                    // but passed as null, so the procedure always receives the same set of
                    // parameters.
                    if (ws.RoomInf != null) {
                        cmd.SetParam("TYPE_BETSU_FLG", SqlDbType.Bit, ws.RoomInf.TYPE_BETSU_FLG);
                        cmd.SetParam("SHIAGE_HEYA_NO", SqlDbType.Int, ws.RoomInf.SHIAGE_HEYA_NO);
                    } else {
                        cmd.SetParam("TYPE_BETSU_FLG", SqlDbType.Bit, null);
                        cmd.SetParam("SHIAGE_HEYA_NO", SqlDbType.Int, null);
                    }

                    // プロシージャを実行する
                    cmd.ExecProcedure();

                    // ストアドプロシージャの戻り値を取得
                    if (cmd.ReturnValue != SqlServerConstant.RETURN_VALUE.SUCCESS) {
                        this.setStatus(E010_WRITE_SHIAGE_LIST.ERROR_WRITE_DB);

                    } else {
                        this.setStatus(E010_WRITE_SHIAGE_LIST.NORMAL);
                    }
                }
            }

            // Reached from both branches. The status set inside whichever using block ran decides
            // what the caller sees.
            this.returnResponse();
        }
        #endregion

        #region --- 【読込】
        #region - 未使用
        #region --- ひろ未使用データ取得

        /// <summary>
        /// Reads rows through ReadShiageListMishiyoList. Apart from the buken connection it sends
        /// no parameters, and it returns the rows with a read status.
        /// </summary>
        public IEnumerable<UdtShiageListHiroiMishiyoRet> GetShiageHiroiNotData(WsQueryBukenBase ws) {
            IEnumerable<UdtShiageListHiroiMishiyoRet> result = null;

            using (DataBaseAccess cmd = this.getDataBaseAccess(typeof(ProcedureConstant.ReadShiageListMishiyoList).Name,
                                                               ws.DBConnection.InstanceName,
                                                               ws.DBConnection.UserName,
                                                               ws.DBConnection.Password,
                                                               ws.BukenName)) {

                // Rows are kept even when ReturnValue is not SUCCESS; only the status marks a
                // failure.
                result = cmd.ExecProcedure<UdtShiageListHiroiMishiyoRet>();

                // ストアドプロシージャの戻り値を取得
                if (cmd.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS) {
                    this.setStatus(E010_GET_SHIAGE_HIROI_NOT_DATA.NORMAL);

                } else {
                    this.setStatus(E010_GET_SHIAGE_HIROI_NOT_DATA.ERROR_READ_DB);
                }
            }

            return this.returnResponse(result);
        }
        #endregion
        #endregion

        #region --- 歩掛名称集計取得

        /// <summary>
        /// Chooses between two procedures by BukenName and returns their UdtShiageListBuiRet rows
        /// with a read status.
        /// </summary>
        public IEnumerable<UdtShiageListBuiRet> ReadShiageBuiList(WsQueryBukenBase ws) {
            IEnumerable<UdtShiageListBuiRet> result = null;

            string procedureName = string.Empty;
            // This test uses == null, not IsNullOrEmpty as WriteShiageList does. An empty
            // BukenName therefore takes the ReadShiageListBuiCodeList branch, and only null
            // selects ReadShiageListDBBuiCodeList.
            if (ws.BukenName == null) {
                procedureName = typeof(ProcedureConstant.ReadShiageListDBBuiCodeList).Name;

            } else {
                procedureName = typeof(ProcedureConstant.ReadShiageListBuiCodeList).Name;
            }

            // The five-argument overload is used in both cases, so BukenName is passed even when
            // it is null.
            using (DataBaseAccess cmd = this.getDataBaseAccess(procedureName,
                                                               ws.DBConnection.InstanceName,
                                                               ws.DBConnection.UserName,
                                                               ws.DBConnection.Password,
                                                               ws.BukenName)) {

                // The same procedure choice is repeated in step 13 of GetShiageListData, so a
                // change here should be mirrored there.
                result = cmd.ExecProcedure<UdtShiageListBuiRet>();

                // ストアドプロシージャの戻り値を取得
                if (cmd.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS) {
                    this.setStatus(E010_READ_SHIAGE_LIST_BUI_LIST.NORMAL);
                } else {
                    this.setStatus(E010_READ_SHIAGE_LIST_BUI_LIST.ERROR_READ_DB);
                }
            }

            return this.returnResponse(result);
        }
        #endregion
        #endregion

        #region --- 【更新】
        #region --- 施工区分切替

        /// <summary>
        /// Sends the ShiageListFurikaeInf list as one table-valued parameter to
        /// WriteShiageCodeFurikae. Its status is ERROR_WRITE_DB or NORMAL depending on the
        /// procedure's return value.
        /// </summary>
        public void ShiageCodeFurikae(WsShiageListFurikaeInf ws) {
            // 参照モードの場合は、DB更新無しでOKとする
            if (ws.DBConnection.IsReferenceModeServer == true) {
                this.setStatus(E010_SHIAGE_CODE_FURIKAE.NORMAL);
                this.returnResponse();
                return;
            }

            // The whole list goes in a single call, so one return value covers every row.
            using (DataBaseAccess cmd = this.getDataBaseAccess(typeof(ProcedureConstant.WriteShiageCodeFurikae).Name,
                                                               ws.DBConnection.InstanceName,
                                                               ws.DBConnection.UserName,
                                                               ws.DBConnection.Password,
                                                               ws.BukenName)) {
                // パラメータをセット
                cmd.SetParam("UdtShiageListFurikaeInf", SqlDbType.Structured, ws.ShiageListFurikaeInf.List2DataTable());

                // プロシージャを実行する
                cmd.ExecProcedure();

                // ストアドプロシージャの戻り値を取得
                if (cmd.ReturnValue != SqlServerConstant.RETURN_VALUE.SUCCESS) {
                    this.setStatus(E010_SHIAGE_CODE_FURIKAE.ERROR_WRITE_DB);

                } else {
                    this.setStatus(E010_SHIAGE_CODE_FURIKAE.NORMAL);
                }
            }

            this.returnResponse();
        }
        #endregion

        #region --- 歩掛遷移/材料遷移更新

        /// <summary>
        /// Runs WriteShiageListBuiRecHaita with SHORI_KBN, the MOTO_ and SAKI_ BUI_CD_KBN values,
        /// the user name and HAITA_KBN. It returns the first UdtHaitaStatus row the procedure
        /// produces.
        /// </summary>
        public UdtHaitaStatus ShiageListBuiRecHaita(WsShiageListBuiRecHaita ws) {
            // 参照モードの場合は、DB更新無しでOKとする
            if (ws.DBConnection.IsReferenceModeServer == true) {
                this.setStatus(E010_SHIAGE_LIST_BUI_REC_HAITA.NORMAL);
                // Reference mode skips the database and answers with a new status object whose
                // UserName is empty. Callers get a non-null object on this path.
                return this.returnResponse(new UdtHaitaStatus { UserName = string.Empty });
            }

            IEnumerable<UdtHaitaStatus> result = null;

            using (DataBaseAccess cmd = this.getDataBaseAccess(typeof(ProcedureConstant.WriteShiageListBuiRecHaita).Name,
                                                               ws.DBConnection.InstanceName,
                                                               ws.DBConnection.UserName,
                                                               ws.DBConnection.Password,
                                                               ws.BukenName)) {
                // パラメータをセット
                cmd.SetParam("SHORI_KBN", SqlDbType.Int, ws.ShoriKbn);
                cmd.SetParam("MOTO_BUI_CD_KBN", SqlDbType.Int, ws.MotoBuiCdKbn);
                cmd.SetParam("SAKI_BUI_CD_KBN", SqlDbType.Int, ws.SakiBuiCdKbn);
                cmd.SetParam("USER_NM", SqlDbType.NVarChar, ws.UserNm);
                cmd.SetParam("HAITA_KBN", SqlDbType.Int, ws.HaitaKbn);

                // Rows are read before the return value is checked, so result is set on both the
                // success and the failure branch.
                result = cmd.ExecProcedure<UdtHaitaStatus>();

                // ストアドプロシージャの戻り値を取得
                if (cmd.ReturnValue != SqlServerConstant.RETURN_VALUE.SUCCESS) {
                    this.setStatus(E010_SHIAGE_LIST_BUI_REC_HAITA.ERROR_WRITE_DB);

                } else {
                    this.setStatus(E010_SHIAGE_LIST_BUI_REC_HAITA.NORMAL);
                }
            }

            // FirstOrDefault yields null when the procedure returns no rows, and any rows after
            // the first are dropped.
            return this.returnResponse(result.FirstOrDefault());
        }
        #endregion
        #endregion

        #region --- 部位別集計

        #region --- 単価・歩掛項目 更新

        /// <summary>
        /// Writes the BUI_CD_KBN summary in one procedure call. The key fields, three list tables,
        /// the MOTO_ values and KOSHIN_FLG all go together, so the whole set gets a single status.
        /// </summary>
        public void WriteBuiBetsuShukeiShiageList(WsBuibestuShiageListParam ws) {
            // 参照モードの場合は、DB更新無しでOKとする
            if (ws.DBConnection.IsReferenceModeServer == true) {
                this.setStatus(E010_WRITE_BUIBETSU_SHUKEI_SHIAGE_LIST.NORMAL);
                this.returnResponse();
                return;
            }

            using (DataBaseAccess cmd = this.getDataBaseAccess(typeof(ProcedureConstant.WriteBuiBetsuShukeiShiageList).Name,
                ws.DBConnection.InstanceName,
                ws.DBConnection.UserName,
                ws.DBConnection.Password,
                ws.BukenName)) {
                // パラメータをセット
                cmd.SetParam("BUI_CD_KBN", SqlDbType.Int, ws.BuiCdKbn);
                // SHIAGE_CD and MOTO_SHIAGE_CD are sent as Char, while the other codes in this
                // call are Int.
                cmd.SetParam("SHIAGE_CD", SqlDbType.Char, ws.ShiageCd);
                cmd.SetParam("TYPE_BETSU_FLG", SqlDbType.Bit, ws.TypeBetsuFlg);
                cmd.SetParam("NAIGAI_KBN", SqlDbType.Int, ws.NaigaiKbn);
                cmd.SetParam("SHIAGE_KBN", SqlDbType.Int, ws.ShiageKbn);
                cmd.SetParam("YOKOJIKU_NO", SqlDbType.Int, ws.YokojikuNo);
                // The three lists are converted just as WriteShiageList converts them, each to its
                // own table-valued parameter.
                cmd.SetParam("UdtShiageListInf", SqlDbType.Structured, ws.ShiageListInf.List2DataTable());
                cmd.SetParam("UdtShiageListKikakuInf", SqlDbType.Structured, ws.ShiageListKikakuInf.List2DataTable());
                cmd.SetParam("UdtShiageListSaimokuInf", SqlDbType.Structured, ws.ShiageListSaimokuInf.List2DataTable());
                // MOTO_BUI_CD_KBN and MOTO_SHIAGE_CD are sent alongside BUI_CD_KBN and SHIAGE_CD,
                // so the procedure receives both pairs in the same call.
                cmd.SetParam("MOTO_BUI_CD_KBN", SqlDbType.Int, ws.MotoBuiCdKbn);
                cmd.SetParam("MOTO_SHIAGE_CD", SqlDbType.Char, ws.MotoShiageCd);
                cmd.SetParam("KOSHIN_FLG", SqlDbType.Bit, ws.KoshinFlg);

                // プロシージャを実行する
                cmd.ExecProcedure();

                // ストアドプロシージャの戻り値を取得
                if (cmd.ReturnValue != SqlServerConstant.RETURN_VALUE.SUCCESS) {
                    this.setStatus(E010_WRITE_BUIBETSU_SHUKEI_SHIAGE_LIST.ERROR_WRITE_DB);

                } else {
                    this.setStatus(E010_WRITE_BUIBETSU_SHUKEI_SHIAGE_LIST.NORMAL);
                }
            }

            this.returnResponse();
        }
        #endregion

        #region --- 歩掛よみこみ

        /// <summary>
        /// Reads UdtBuiShukeiYokoInf rows filtered only by TypeBetsuFlg. None of the other
        /// WsBuibestuShiageListParam fields are used apart from the connection values and
        /// BukenName.
        /// </summary>
        public IEnumerable<UdtBuiShukeiYokoInf> ReadBuiBetsuShukeiYokoList(WsBuibestuShiageListParam ws) {
            IEnumerable<UdtBuiShukeiYokoInf> result = null;

            using (DataBaseAccess cmd = this.getDataBaseAccess(typeof(ProcedureConstant.ReadBuiBetsuShukeiYokoList).Name,
                                                               ws.DBConnection.InstanceName,
                                                               ws.DBConnection.UserName,
                                                               ws.DBConnection.Password,
                                                               ws.BukenName)) {
                // パラメータをセット
                cmd.SetParam("TYPE_BETSU_FLG", SqlDbType.Bit, ws.TypeBetsuFlg);
                // NAIGAI_KBN, SHIAGE_KBN, BUI_CD_KBN and SHIAGE_CD are always sent as null, even
                // though the request type carries values for some of them. Step 12 of
                // GetShiageListData sends the same null set.
                cmd.SetParam("NAIGAI_KBN", SqlDbType.Int, null);
                cmd.SetParam("SHIAGE_KBN", SqlDbType.Int, null);
                cmd.SetParam("BUI_CD_KBN", SqlDbType.Int, null);
                cmd.SetParam("SHIAGE_CD", SqlDbType.Int, null);

                //取得データ返却
                result = cmd.ExecProcedure<UdtBuiShukeiYokoInf>();

                // ストアドプロシージャの戻り値を取得
                if (cmd.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS) {
                    this.setStatus(E010_READ_BUIBETSU_SHUKEI_YOKO_LIST.NORMAL);

                } else {
                    this.setStatus(E010_READ_BUIBETSU_SHUKEI_YOKO_LIST.ERROR_READ_DB);
                }
            }

            // The rows are returned whatever the return value was; the status set above marks a
            // failed read.
            return this.returnResponse(result);
        }
        #endregion
        #endregion

        #region --- 物件明細データ
        #region --- 物件明細

        /// <summary>
        /// Builds one WsShiageListData from many master reads. Each non-null member of the request
        /// acts only as a flag asking for that list, and the matching response member is filled
        /// from its own procedure call. ComOption is read first on the calling thread. Every other
        /// list is read on its own task, and the method waits for all of them before it sets a
        /// status. No procedure's ReturnValue is checked here; only an exception changes the
        /// outcome.
        /// </summary>
        public WsShiageListData GetShiageListData(WsShiageListData request) {
            // KETSUGO is the default. A null or empty BukenName switches every master-name read
            // below to the KYOTSU procedures, which connect without a BukenName and take
            // MEISHO_MST_DB from ComOption instead.
            var procedureType = FnCommonConstant.MASTER_KETSUGO_KBN.KETSUGO;
            if (String.IsNullOrEmpty(request.BukenName) == true) {
                procedureType = FnCommonConstant.MASTER_KETSUGO_KBN.KYOTSU;
            }

            //---------------------------------------------------
            // 返却用オブジェクトの生成
            //---------------------------------------------------
            var response = new WsShiageListData();

            // Any exception thrown in step 1, or surfaced by Task.WaitAll from a task, lands in
            // the catch below.
            try {
                #region 1) ComOption
                //[ComOption]
                if (request.ComOption != null) {
                    // Runs synchronously, before any task starts, because the KYOTSU branches read
                    // response.ComOption.COM_MEISHO_MST_DB from inside their tasks. If
                    // response.ComOption is null when a KYOTSU task reads it, that task throws and
                    // the whole call ends in the catch.
                    using (var cmd = this.getDataBaseAccess(typeof(ProcedureConstant.ReadComOptionList).Name,
                                                            request.DBConnection.InstanceName,
                                                            request.DBConnection.UserName,
                                                            request.DBConnection.Password,
                                                            request.BukenName)) {
                        var r = cmd.ExecProcedure<UdtMstComOptionInf>();
                        // Only the first row is kept. An empty result leaves response.ComOption as
                        // it was when the response was constructed.
                        if (r.Count() > 0) {
                            response.ComOption = r.First();
                        }
                    }
                }
                #endregion

                //---------------------------------------------------
                // 非同期で並列実行
                //---------------------------------------------------
                var taskList = new List<Task>();

                #region 2) CalcOption
                // [CalcOption]
                if (request.CalcOption != null) {
                    // Each task opens and disposes its own DataBaseAccess and writes a different
                    // property of response. The tasks therefore share only the response object and
                    // the request, which they only read.
                    taskList.Add(Task.Factory.StartNew(() => {
                        using (var cmd = this.getDataBaseAccess(typeof(ProcedureConstant.ReadCalcOptionList).Name,
                                                                request.DBConnection.InstanceName,
                                                                request.DBConnection.UserName,
                                                                request.DBConnection.Password,
                                                                request.BukenName)) {
                            // The keys come from CalcOptionKeyInf, not from the CalcOption member,
                            // which only needs to be non-null to trigger this read.
                            cmd.SetParam("SHORI_KBN", SqlDbType.Int, request.CalcOptionKeyInf.SHORI_KBN);
                            cmd.SetParam("OPT_KBN", SqlDbType.Int, request.CalcOptionKeyInf.OPT_KBN);
                            cmd.SetParam("OPT_CD", SqlDbType.Int, request.CalcOptionKeyInf.OPT_CD);

                            response.CalcOption = cmd.ExecProcedure<UdtMstCalcOptionInf>();
                        }
                    }));
                }
                #endregion

                #region 3) BuiMeishoList
                // [BuiMeishoList]
                if (request.BuiNmList != null) {
                    // Exactly one task is queued per requested list. The switch has no default
                    // case because procedureType is only ever set to KETSUGO or KYOTSU.
                    switch (procedureType) {
                        case FnCommonConstant.MASTER_KETSUGO_KBN.KETSUGO:
                            taskList.Add(Task.Factory.StartNew(() => {
                                using (var cmd = this.getDataBaseAccess(typeof(ProcedureConstant.ReadKetsugoBuiMeishoList).Name,
                                      request.DBConnection.InstanceName,
                                      request.DBConnection.UserName,
                                      request.DBConnection.Password,
                                      request.BukenName)) {
                                    response.BuiNmList = cmd.ExecProcedure<UdtMstBuiNmInf>();
                                }
                            }));
                            break;
                        // The KYOTSU variant connects without BukenName. Instead it passes
                        // SHORI_KBN MEISHO_MASTER and the MEISHO_MST_DB name read in step 1, as do
                        // the KYOTSU branches in steps 4 to 7.
                        case FnCommonConstant.MASTER_KETSUGO_KBN.KYOTSU:
                            taskList.Add(Task.Factory.StartNew(() => {
                                using (var cmd = this.getDataBaseAccess(typeof(ProcedureConstant.ReadBuiMeishoList).Name,
                                      request.DBConnection.InstanceName,
                                      request.DBConnection.UserName,
                                      request.DBConnection.Password)) {
                                    cmd.SetParam("SHORI_KBN", SqlDbType.Int, Z010_DataLoader.SHORI_KBN.MEISHO_MASTER);
                                    // The value is read when the task runs, so it is whatever step
                                    // 1 left in response.ComOption.
                                    cmd.SetParam("MEISHO_MST_DB", SqlDbType.Text, response.ComOption.COM_MEISHO_MST_DB);
                                    response.BuiNmList = cmd.ExecProcedure<UdtMstBuiNmInf>();
                                }
                            }));
                            break;
                    }
                }
                #endregion

                #region 4) BashoMeishoList
                // [BashoMeishoList]
                if (request.BashoNmList != null) {
                    switch (procedureType) {
                        case FnCommonConstant.MASTER_KETSUGO_KBN.KETSUGO:
                            taskList.Add(Task.Factory.StartNew(() => {
                                using (var cmd = this.getDataBaseAccess(typeof(ProcedureConstant.ReadKetsugoBashoMeishoList).Name,
                                       request.DBConnection.InstanceName,
                                       request.DBConnection.UserName,
                                       request.DBConnection.Password,
                                       request.BukenName)) {
                                    response.BashoNmList = cmd.ExecProcedure<UdtMstBashoNmInf>();
                                }
                            }));
                            break;
                        case FnCommonConstant.MASTER_KETSUGO_KBN.KYOTSU:
                            taskList.Add(Task.Factory.StartNew(() => {
                                using (var cmd = this.getDataBaseAccess(typeof(ProcedureConstant.ReadBashoMeishoList).Name,
                                       request.DBConnection.InstanceName,
                                       request.DBConnection.UserName,
                                       request.DBConnection.Password)) {
                                    cmd.SetParam("SHORI_KBN", SqlDbType.Int, Z010_DataLoader.SHORI_KBN.MEISHO_MASTER);
                                    cmd.SetParam("MEISHO_MST_DB", SqlDbType.Text, response.ComOption.COM_MEISHO_MST_DB);
                                    response.BashoNmList = cmd.ExecProcedure<UdtMstBashoNmInf>();
                                }
                            }));
                            break;
                    }
                }
                #endregion

                #region 5) ShiageNameList
                // [ShiageNameList]
                if (request.ShiageNameList != null) {
                    switch (procedureType) {
                        case FnCommonConstant.MASTER_KETSUGO_KBN.KETSUGO:
                            taskList.Add(Task.Factory.StartNew(() => {
                                using (var cmd = this.getDataBaseAccess(typeof(ProcedureConstant.ReadKetsugoShiageMeishoList).Name,
                                       request.DBConnection.InstanceName,
                                       request.DBConnection.UserName,
                                       request.DBConnection.Password,
                                       request.BukenName)) {
                                    // In KETSUGO mode KamokuCodeKbn is passed as it is, even when
                                    // null. Only the KYOTSU branch below switches procedure on it.
                                    cmd.SetParam("KAMOKU_CD_KBN", SqlDbType.Int, request.MeishoMasterInf.KamokuCodeKbn);
                                    response.ShiageNameList = cmd.ExecProcedure<UdtMstShiageNmInf>();
                                }
                            }));
                            break;
                        case FnCommonConstant.MASTER_KETSUGO_KBN.KYOTSU:
                            // A value selects ReadShiageMeishoList filtered by KAMOKU_CD_KBN. Null
                            // selects ReadShiageMeishoAllList, which takes no such parameter.
                            // MeishoMasterInf itself must be non-null whenever ShiageNameList is
                            // requested.
                            if (request.MeishoMasterInf.KamokuCodeKbn != null) {
                                taskList.Add(Task.Factory.StartNew(() => {
                                    using (var cmd = this.getDataBaseAccess(typeof(ProcedureConstant.ReadShiageMeishoList).Name,
                                          request.DBConnection.InstanceName,
                                          request.DBConnection.UserName,
                                          request.DBConnection.Password)) {
                                        cmd.SetParam("SHORI_KBN", SqlDbType.Int, Z010_DataLoader.SHORI_KBN.MEISHO_MASTER);
                                        cmd.SetParam("MEISHO_MST_DB", SqlDbType.Text, response.ComOption.COM_MEISHO_MST_DB);
                                        cmd.SetParam("KAMOKU_CD_KBN", SqlDbType.Int, request.MeishoMasterInf.KamokuCodeKbn);
                                        response.ShiageNameList = cmd.ExecProcedure<UdtMstShiageNmInf>();
                                    }
                                }));
                            } else {
                                // The choice is made before the task starts, so the task only runs
                                // the procedure already picked.
                                taskList.Add(Task.Factory.StartNew(() => {
                                    using (var cmd = this.getDataBaseAccess(typeof(ProcedureConstant.ReadShiageMeishoAllList).Name,
                                          request.DBConnection.InstanceName,
                                          request.DBConnection.UserName,
                                          request.DBConnection.Password)) {
                                        cmd.SetParam("SHORI_KBN", SqlDbType.Int, Z010_DataLoader.SHORI_KBN.MEISHO_MASTER);
                                        cmd.SetParam("MEISHO_MST_DB", SqlDbType.Text, response.ComOption.COM_MEISHO_MST_DB);
                                        response.ShiageNameList = cmd.ExecProcedure<UdtMstShiageNmInf>();
                                    }
                                }));
                            }
                            break;
                    }
                }
                #endregion

                #region 6) KikakuNameList
                // [KikakuNameList]
                if (request.KikakuNameList != null) {
                    switch (procedureType) {
                        case FnCommonConstant.MASTER_KETSUGO_KBN.KETSUGO:
                            taskList.Add(Task.Factory.StartNew(() => {
                                using (var cmd = this.getDataBaseAccess(typeof(ProcedureConstant.ReadKetsugoKikakuMeishoList).Name,
                                       request.DBConnection.InstanceName,
                                       request.DBConnection.UserName,
                                       request.DBConnection.Password,
                                       request.BukenName)) {
                                    cmd.SetParam("KAMOKU_CD_KBN", SqlDbType.Int, request.MeishoMasterInf.KamokuCodeKbn);
                                    response.KikakuNameList = cmd.ExecProcedure<UdtMstKikakuNmInf>();
                                }
                            }));
                            break;
                        case FnCommonConstant.MASTER_KETSUGO_KBN.KYOTSU:
                            // The same KamokuCodeKbn split as step 5, applied to the Kikaku
                            // procedures.
                            if (request.MeishoMasterInf.KamokuCodeKbn != null) {
                                taskList.Add(Task.Factory.StartNew(() => {
                                    using (var cmd = this.getDataBaseAccess(typeof(ProcedureConstant.ReadKikakuMeishoList).Name,
                                           request.DBConnection.InstanceName,
                                           request.DBConnection.UserName,
                                           request.DBConnection.Password)) {
                                        cmd.SetParam("SHORI_KBN", SqlDbType.Int, Z010_DataLoader.SHORI_KBN.MEISHO_MASTER);
                                        cmd.SetParam("MEISHO_MST_DB", SqlDbType.Text, response.ComOption.COM_MEISHO_MST_DB);
                                        cmd.SetParam("KAMOKU_CD_KBN", SqlDbType.Int, request.MeishoMasterInf.KamokuCodeKbn);
                                        response.KikakuNameList = cmd.ExecProcedure<UdtMstKikakuNmInf>();
                                    }
                                }));
                            } else {
                                taskList.Add(Task.Factory.StartNew(() => {
                                    using (var cmd = this.getDataBaseAccess(typeof(ProcedureConstant.ReadKikakuMeishoAllList).Name,
                                           request.DBConnection.InstanceName,
                                           request.DBConnection.UserName,
                                           request.DBConnection.Password)) {
                                        cmd.SetParam("SHORI_KBN", SqlDbType.Int, Z010_DataLoader.SHORI_KBN.MEISHO_MASTER);
                                        cmd.SetParam("MEISHO_MST_DB", SqlDbType.Text, response.ComOption.COM_MEISHO_MST_DB);
                                        response.KikakuNameList = cmd.ExecProcedure<UdtMstKikakuNmInf>();
                                    }
                                }));
                            }
                            break;
                    }
                }
                #endregion

                #region 7) ShiageKbnNmInf
                // [ShiageKbnNmInf]
                if (request.ShiageKbnNmInf != null) {
                    switch (procedureType) {
                        case FnCommonConstant.MASTER_KETSUGO_KBN.KETSUGO:
                            taskList.Add(Task.Factory.StartNew(() => {
                                // Unlike steps 5 and 6, neither variant here takes KAMOKU_CD_KBN.
                                using (var cmd = this.getDataBaseAccess(typeof(ProcedureConstant.ReadKetsugoShiageKbnMeishoList).Name,
                                      request.DBConnection.InstanceName,
                                      request.DBConnection.UserName,
                                      request.DBConnection.Password,
                                      request.BukenName)) {
                                    response.ShiageKbnNmInf = cmd.ExecProcedure<UdtMstShiageKbnNmInf>();
                                }
                            }));
                            break;
                        case FnCommonConstant.MASTER_KETSUGO_KBN.KYOTSU:
                            taskList.Add(Task.Factory.StartNew(() => {
                                using (var cmd = this.getDataBaseAccess(typeof(ProcedureConstant.ReadShiageKbnMeishoList).Name,
                                      request.DBConnection.InstanceName,
                                      request.DBConnection.UserName,
                                      request.DBConnection.Password)) {
                                    cmd.SetParam("SHORI_KBN", SqlDbType.Int, Z010_DataLoader.SHORI_KBN.MEISHO_MASTER);
                                    cmd.SetParam("MEISHO_MST_DB", SqlDbType.Text, response.ComOption.COM_MEISHO_MST_DB);
                                    response.ShiageKbnNmInf = cmd.ExecProcedure<UdtMstShiageKbnNmInf>();
                                }
                            }));
                            break;
                    }
                }
                #endregion

                #region 8) TaniList
                // [TaniList]
                if (request.TaniList != null) {
                    // TaniList is read through the buken connection in both modes; procedureType
                    // does not affect it.
                    taskList.Add(Task.Factory.StartNew(() => {
                        using (var cmd = this.getDataBaseAccess(typeof(ProcedureConstant.ReadTaniMasterList).Name,
                                                                request.DBConnection.InstanceName,
                                                                request.DBConnection.UserName,
                                                                request.DBConnection.Password,
                                                                request.BukenName)) {
                            response.TaniList = cmd.ExecProcedure<UdtMstTaniInf>();
                        }
                    }));
                }
                #endregion

                #region 9) GakushuList
                // [GakushuList]
                if (request.GakushuList != null) {
                    // Uses GakushuDBConnectionInfo instead of DBConnection and passes no
                    // BukenName, so this list comes from a separately configured connection.
                    taskList.Add(Task.Factory.StartNew(() => {
                        using (var cmd = this.getDataBaseAccess(typeof(ProcedureConstant.ReadGakushuMasterList).Name,
                                                                request.GakushuDBConnectionInfo.InstanceName,
                                                                request.GakushuDBConnectionInfo.UserName,
                                                                request.GakushuDBConnectionInfo.Password)) {
                            response.GakushuList = cmd.ExecProcedure<UdtMstGakushuInf>();
                        }
                    }));
                }
                #endregion

                #region 10) ShiageKubunList
                // [ShiageKubunList]
                if (request.ShiageKubunList != null) {
                    // Read through the buken connection regardless of procedureType, like
                    // TaniList.
                    taskList.Add(Task.Factory.StartNew(() => {
                        using (var cmd = this.getDataBaseAccess(typeof(ProcedureConstant.ReadShiageKbnSetei).Name,
                                                                request.DBConnection.InstanceName,
                                                                request.DBConnection.UserName,
                                                                request.DBConnection.Password,
                                                                request.BukenName)) {
                            response.ShiageKubunList = cmd.ExecProcedure<UdtShiageKbnSeteiInf>();
                        }
                    }));
                }
                #endregion

                #region 11) HanyoNmList
                // [HanyoNmList]
                if (request.HanyoNmList != null) {
                    // Passes no BukenName, whatever procedureType is.
                    taskList.Add(Task.Factory.StartNew(() => {
                        using (var cmd = this.getDataBaseAccess(typeof(ProcedureConstant.ReadHanyoMeishoList).Name,
                                                                request.DBConnection.InstanceName,
                                                                request.DBConnection.UserName,
                                                                request.DBConnection.Password)) {
                            response.HanyoNmList = cmd.ExecProcedure<UdtMstHanyoNmInf>();
                        }
                    }));
                }
                #endregion

                #region 12) BuiShukeiYokoInf
                // [BuiShukeiYokoInf]
                if (request.BuiShukeiYokoInf != null) {
                    // Takes the connection, BukenName and TypeBetsuFlg from the nested
                    // BuibestuShiageListParam, not the top-level request. That member must
                    // therefore be filled whenever BuiShukeiYokoInf is requested.
                    taskList.Add(Task.Factory.StartNew(() => {
                        using (var cmd = this.getDataBaseAccess(typeof(ProcedureConstant.ReadBuiBetsuShukeiYokoList).Name,
                                                                request.BuibestuShiageListParam.DBConnection.InstanceName,
                                                                request.BuibestuShiageListParam.DBConnection.UserName,
                                                                request.BuibestuShiageListParam.DBConnection.Password,
                                                                request.BuibestuShiageListParam.BukenName)) {
                            cmd.SetParam("TYPE_BETSU_FLG", SqlDbType.Bit, request.BuibestuShiageListParam.TypeBetsuFlg);
                            cmd.SetParam("NAIGAI_KBN", SqlDbType.Int, null);
                            cmd.SetParam("SHIAGE_KBN", SqlDbType.Int, null);
                            cmd.SetParam("BUI_CD_KBN", SqlDbType.Int, null);
                            cmd.SetParam("SHIAGE_CD", SqlDbType.Int, null);
                            response.BuiShukeiYokoInf = cmd.ExecProcedure<UdtBuiShukeiYokoInf>();
                        }
                    }));
                }
                #endregion

                #region 13) ShiageListBuiRet
                // [ShiageListBuiRet]
                if (request.ShiageListBuiRet != null) {
                    // Chooses the procedure with the same null test on BukenName as
                    // ReadShiageBuiList, but may read from a different buken.
                    taskList.Add(Task.Factory.StartNew(() => {
                        //スプレッドシートで必要となる施工区分および歩掛名称
                        //  部位区分からみて方向がデータリンクメニューと逆なのはデータリンクメニュー側との流用画面でないため※
                        string procedureName = string.Empty;
                        // An empty BukenName takes the ReadShiageListBuiCodeList branch here, even
                        // though procedureType treats it as KYOTSU.
                        if (request.BukenName == null) {
                            procedureName = typeof(ProcedureConstant.ReadShiageListDBBuiCodeList).Name;

                        } else {
                            procedureName = typeof(ProcedureConstant.ReadShiageListBuiCodeList).Name;
                        }

                        //参照物件名が存在する場合、歩掛名はA物件の方から取得する必要がある。
                        if (string.IsNullOrEmpty(request.SanshoMotoBukenName) == false &&
                            request.CALL_KBN == FnCommonConstant.CALL_KBN.YAKITORI_SANSHO_RECORD) {

                            // The procedure name still comes from request.BukenName while the
                            // connection uses SanshoMotoBukenName. Both conditions must hold, so a
                            // non-empty SanshoMotoBukenName with any other CALL_KBN still reads
                            // through BukenName.
                            using (var cmd = this.getDataBaseAccess(procedureName,
                                                                    request.DBConnection.InstanceName,
                                                                    request.DBConnection.UserName,
                                                                    request.DBConnection.Password,
                                                                    request.SanshoMotoBukenName)) {
                                response.ShiageListBuiRet = cmd.ExecProcedure<UdtShiageListBuiRet>();
                            }
                        } else {
                            using (var cmd = this.getDataBaseAccess(procedureName,
                                                                    request.DBConnection.InstanceName,
                                                                    request.DBConnection.UserName,
                                                                    request.DBConnection.Password,
                                                                    request.BukenName)) {
                                response.ShiageListBuiRet = cmd.ExecProcedure<UdtShiageListBuiRet>();
                            }
                        }
                    }));
                }
                #endregion

                //---------------------------------------------------
                // 非同期完了後に処理
                //---------------------------------------------------
                Task.WaitAll(taskList.ToArray());
                // Reached only after every queued task has finished without throwing, since
                // WaitAll rethrows task failures as an AggregateException. If no list was
                // requested, the array is empty and WaitAll returns at once.
                this.setStatus(E010_SHIAGE_LIST_GET_SHIAGE_LIST_DATA.NORMAL);
            } catch {
                // Catches every exception type, including those that came from individual tasks.
                this.setStatus(E010_SHIAGE_LIST_GET_SHIAGE_LIST_DATA.ERROR_READ_DB);
                // Results from tasks that did finish are discarded. The caller gets a freshly
                // constructed WsShiageListData together with ERROR_READ_DB.
                response = new WsShiageListData();
            }

            // Both paths end here. response holds either the filled object or the replacement made
            // in the catch.
            return this.returnResponse(response);
        }
        #endregion
        #endregion
    }
}
