/*
 * Reads and saves report-printing settings for one property database through service operations.
 * Five read operations each run one stored procedure and return its rows. One write operation
 * sends up to four settings groups as table-valued parameters, and one check confirms that a
 * property database exists. Every operation follows the same path: getDataBaseAccess opens access
 * using the caller's instance, user, password and property name; the procedure runs; its return
 * value is compared with SUCCESS; setStatus records the matching Success or Failed constant; and
 * returnResponse sends the result back. Exceptions are caught inside each operation and become a
 * Failed status instead of reaching the caller.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.Data;
using SYMETEC_COMMON_LIB.Utility;
using SYMETEC_SERVER_LIB.DataBase;
using K_FN_COMMON_LIB.Constant;
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_SERVER_LIB.Constant.Procedure;
using K_FN_COMMON_LIB.DataObject.WebService;

namespace K_FN_SERVER
{
    /// <summary>
    /// K-FN_SERVER P010_PrintChohyo Serviceクラス
    /// </summary>
    public class P010_PrintChohyo : Base.KFnServiceBase, IP010_PrintChohyo
    {
        /// <summary>
        /// 帳票出力指示情報を取得して返す
        /// </summary>
        /// <param name="bukenBase">物件情報</param>
        /// <returns>帳票出力指示情報</returns>
        public IEnumerable<UdtPrintInf> ReadChoHyoOutputShijiList(WsQueryBukenBase bukenBase)
        {
            // Starts as null, so if opening access or running the procedure throws before the rows
            // are assigned, returnResponse at the end receives null along with the Failed status.
            IEnumerable<UdtPrintInf> outMeisaiInf = null;
            try
            {
                // The procedure is identified by the simple name of the nested ProcedureConstant
                // type, so renaming that type changes the string passed here. A null DBConnection
                // throws inside the try and also ends as Failed.
                using (DataBaseAccess da = this.getDataBaseAccess(typeof(ProcedureConstant.ReadChoHyoOutputShijiList).Name,
                    bukenBase.DBConnection.InstanceName, bukenBase.DBConnection.UserName, bukenBase.DBConnection.Password, bukenBase.BukenName))
                {
                    // Rows are assigned before the return value is checked, so on a non-success
                    // return the caller still receives whatever the procedure produced, paired
                    // with a Failed status.
                    outMeisaiInf = da.ExecProcedure<UdtPrintInf>();

                    if (da.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.SUCCESS)
                    {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CHOHYO_READ_PRINT_INF.Success);
                    }
                    else
                    {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CHOHYO_READ_PRINT_INF.Failed);
                    }
                }
            }
            catch
            {
                // Every exception is swallowed here, including one raised while disposing the
                // access object. If it happened after the rows were assigned, those rows still go
                // back, but with the Failed status.
                this.setStatus(ServiceStatusConstant.P010_PRINT_CHOHYO_READ_PRINT_INF.Failed);
            }
            // Runs on every path, so the caller always gets a response whose status was set by one
            // of the branches above.
            return this.returnResponse(outMeisaiInf);
        }

        /// <summary>
        /// 印刷順設定情報を取得して返す
        /// </summary>
        /// <param name="bukenBase">物件情報</param>
        /// <returns>印刷順設定情報</returns>
        public IEnumerable<UdtPrintJunSeteiInf> ReadPrintJunSetei(WsQueryBukenBase bukenBase)
        {
            IEnumerable<UdtPrintJunSeteiInf> outMeisaiInf = null;
            try
            {
                // Same pattern as ReadChoHyoOutputShijiList, with its own procedure and status
                // constants. The rows share the UdtPrintJunSeteiInf shape used by
                // ReadIshikiPrintJunSetei.
                using (DataBaseAccess da = this.getDataBaseAccess(typeof(ProcedureConstant.ReadPrintJunSetei).Name,
                    bukenBase.DBConnection.InstanceName, bukenBase.DBConnection.UserName, bukenBase.DBConnection.Password, bukenBase.BukenName))
                {
                    outMeisaiInf = da.ExecProcedure<UdtPrintJunSeteiInf>();

                    if (da.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.SUCCESS)
                    {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CHOHYO_READ_PRINT_JUN_SETEI.Success);
                    }
                    else
                    {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CHOHYO_READ_PRINT_JUN_SETEI.Failed);
                    }
                }
            }
            catch
            {
                this.setStatus(ServiceStatusConstant.P010_PRINT_CHOHYO_READ_PRINT_JUN_SETEI.Failed);
            }
            return this.returnResponse(outMeisaiInf);
        }

        /// <summary>
        /// 意識印刷順設定を取得して返す
        /// </summary>
        /// <param name="bukenBase">物件情報</param>
        /// <returns>意識印刷順設定情報</returns>
        public IEnumerable<UdtPrintJunSeteiInf> ReadIshikiPrintJunSetei(WsQueryBukenBase bukenBase)
        {
            IEnumerable<UdtPrintJunSeteiInf> outMeisaiInf = null;
            try
            {
                // Returns the same row type as ReadPrintJunSetei but from a separate procedure.
                // WritePrintInf writes these rows back through a separate procedure as well, so
                // the two orders are stored independently.
                using (DataBaseAccess da = this.getDataBaseAccess(typeof(ProcedureConstant.ReadIshikiPrintJunSetei).Name,
                    bukenBase.DBConnection.InstanceName, bukenBase.DBConnection.UserName, bukenBase.DBConnection.Password, bukenBase.BukenName))
                {
                    outMeisaiInf = da.ExecProcedure<UdtPrintJunSeteiInf>();

                    if (da.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.SUCCESS)
                    {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CHOHYO_READ_ISHIKI_PRINT_JUN_SETEI.Success);
                    }
                    else
                    {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CHOHYO_READ_ISHIKI_PRINT_JUN_SETEI.Failed);
                    }
                }
            }
            catch
            {
                this.setStatus(ServiceStatusConstant.P010_PRINT_CHOHYO_READ_ISHIKI_PRINT_JUN_SETEI.Failed);
            }
            return this.returnResponse(outMeisaiInf);
        }

        /// <summary>
        /// 帳票部屋数出力指示情報を取得して返す
        /// </summary>
        /// <param name="bukenBase">物件情報</param>
        /// <returns>帳票部屋数出力指示情報</returns>
        public IEnumerable<UdtChoHyoOutputShijHeyaKaiInf> ReadChoHyoOutputShijHeyaKaiList(WsQueryBukenBase bukenBase)
        {
            IEnumerable<UdtChoHyoOutputShijHeyaKaiInf> outMeisaiInf = null;
            try
            {
                // Same read pattern; only the procedure, the row type and the status constants
                // differ from the reads above.
                using (DataBaseAccess da = this.getDataBaseAccess(typeof(ProcedureConstant.ReadChoHyoOutputShijHeyaKaiList).Name,
                    bukenBase.DBConnection.InstanceName, bukenBase.DBConnection.UserName, bukenBase.DBConnection.Password, bukenBase.BukenName))
                {
                    outMeisaiInf = da.ExecProcedure<UdtChoHyoOutputShijHeyaKaiInf>();

                    if (da.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.SUCCESS)
                    {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CHOHYO_READ_CHOHYO_OUTPUT_SHIJI_HEYA_KAI_LIST.Success);
                    }
                    else
                    {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CHOHYO_READ_CHOHYO_OUTPUT_SHIJI_HEYA_KAI_LIST.Failed);
                    }
                }
            }
            catch
            {
                this.setStatus(ServiceStatusConstant.P010_PRINT_CHOHYO_READ_CHOHYO_OUTPUT_SHIJI_HEYA_KAI_LIST.Failed);
            }
            return this.returnResponse(outMeisaiInf);
        }

        /// <summary>
        /// 帳票科目鏡出力指示情報を取得して返す
        /// </summary>
        /// <param name="bukenBase">物件情報</param>
        /// <returns>科目鏡設定情報</returns>
        public IEnumerable<UdtKamokuKagamiInf> ReadKamokuKagamiList(WsQueryBukenBase bukenBase)
        {
            IEnumerable<UdtKamokuKagamiInf> outMeisaiInf = null;
            try
            {
                // Same read pattern for UdtKamokuKagamiInf rows, with status constants of its own
                // so callers can tell which read failed.
                using (DataBaseAccess da = this.getDataBaseAccess(typeof(ProcedureConstant.ReadKamokuKagamiList).Name,
                                                                  bukenBase.DBConnection.InstanceName, bukenBase.DBConnection.UserName, bukenBase.DBConnection.Password,
                                                                  bukenBase.BukenName))
                {
                    outMeisaiInf = da.ExecProcedure<UdtKamokuKagamiInf>();

                    if (da.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.SUCCESS)
                    {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CHOHYO_READ_KAMOKU_KAGAMI_LIST.Success);
                    }
                    else
                    {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CHOHYO_READ_KAMOKU_KAGAMI_LIST.Failed);
                    }
                }
            }
            catch
            {
                this.setStatus(ServiceStatusConstant.P010_PRINT_CHOHYO_READ_KAMOKU_KAGAMI_LIST.Failed);
            }
            return this.returnResponse(outMeisaiInf);
        }

        /// <summary>
        /// 帳票科目階鏡出力指示情報を取得して返す
        /// </summary>
        /// <param name="bukenBase">物件情報</param>
        /// <returns>科目階鏡設定情報</returns>
        public IEnumerable<UdtKamokuKaiKagamiInf> ReadKamokuKaiKagamiList(WsQueryBukenBase bukenBase)
        {
            IEnumerable<UdtKamokuKaiKagamiInf> outMeisaiInf = null;
            try
            {
                // Same read pattern for UdtKamokuKaiKagamiInf rows; success and failure are
                // reported under this method's own status constants.
                using (DataBaseAccess da = this.getDataBaseAccess(typeof(ProcedureConstant.ReadKamokuKaiKagamiList).Name,
                                                                  bukenBase.DBConnection.InstanceName, bukenBase.DBConnection.UserName, bukenBase.DBConnection.Password,
                                                                  bukenBase.BukenName))
                {
                    outMeisaiInf = da.ExecProcedure<UdtKamokuKaiKagamiInf>();

                    if (da.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.SUCCESS)
                    {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CHOHYO_READ_KAMOKU_KAI_KAGAMI_LIST.Success);
                    }
                    else
                    {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CHOHYO_READ_KAMOKU_KAI_KAGAMI_LIST.Failed);
                    }
                }
            }
            catch
            {
                this.setStatus(ServiceStatusConstant.P010_PRINT_CHOHYO_READ_KAMOKU_KAI_KAGAMI_LIST.Failed);
            }
            return this.returnResponse(outMeisaiInf);
        }

        /// <summary>
        /// 帳票出力指示を更新する
        /// </summary>
        /// <param name="printInf">帳票出力指示</param>
        public void WritePrintInf(WsPrintInf printInf)
        {
            // In reference mode the method writes nothing and reports Success, so the client sees
            // its save accepted even though no procedure ran.
            if (printInf.DBConnection.IsReferenceModeServer)
            {
                this.setStatus(ServiceStatusConstant.P010_PRINT_CHOHYO_WRITE_PRINT_INF.Success);
                this.returnResponse();
                // Returning right after the response keeps the write blocks below from running in
                // reference mode.
                return;
            }

            // 失敗した部分があれば、後の部分が成功しても失敗を返す
            bool failed = false;

            // Each of the four groups is optional. A null group is skipped and leaves the status
            // untouched, so a request with all four groups null reaches the end with no setStatus
            // call before returnResponse.
            if (printInf.PrinfInf != null)
            {
                //印刷帳票情報
                try
                {
                    // Each group opens and disposes its own DataBaseAccess in turn. Nothing in
                    // this method undoes an earlier group's write when a later group fails.
                    using (DataBaseAccess da = this.getDataBaseAccess(typeof(ProcedureConstant.WriteChoHyoOutputShiji).Name,
                        printInf.DBConnection.InstanceName, printInf.DBConnection.UserName, printInf.DBConnection.Password, printInf.BukenName))
                    {
                        // PrinfInf is a single record, so it is wrapped in a one-element list;
                        // List2DataTable converts a list into the DataTable that the table-valued
                        // parameter needs.
                        IList<UdtPrintInf> updList = new List<UdtPrintInf>();
                        updList.Add(printInf.PrinfInf);
                        // The parameter name must match the procedure's table-valued parameter,
                        // and SqlDbType.Structured is how ADO.NET passes a DataTable as one.
                        da.SetParam("UdtPrintInf", SqlDbType.Structured, DataObjectUtility.List2DataTable<UdtPrintInf>(updList));
                        da.ExecProcedure();
                        if (da.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.SUCCESS)
                        {
                            this.setStatus(ServiceStatusConstant.P010_PRINT_CHOHYO_WRITE_PRINT_INF.Success);
                        }
                        else
                        {
                            this.setStatus(ServiceStatusConstant.P010_PRINT_CHOHYO_WRITE_PRINT_INF.Failed);
                            // Recorded so the final check can restore Failed even if a later group
                            // sets Success.
                            failed = true;
                        }
                    }
                }
                catch
                {
                    this.setStatus(ServiceStatusConstant.P010_PRINT_CHOHYO_WRITE_PRINT_INF.Failed);
                    // An exception counts the same as a non-success return value: the group's
                    // status becomes Failed and the flag is raised.
                    failed = true;
                }
            }

            if (printInf.PrintJunSeteiInf != null)
            {
                //印刷順設定情報
                try
                {
                    using (DataBaseAccess da = this.getDataBaseAccess(typeof(ProcedureConstant.WritePrintJunSetei).Name,
                        printInf.DBConnection.InstanceName, printInf.DBConnection.UserName, printInf.DBConnection.Password, printInf.BukenName))
                    {
                        // PrintJunSeteiInf is already a collection, so it goes to List2DataTable
                        // directly without wrapping.
                        da.SetParam("UdtPrintJunSeteiInf", SqlDbType.Structured, DataObjectUtility.List2DataTable(printInf.PrintJunSeteiInf));
                        da.ExecProcedure();
                        if (da.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.SUCCESS)
                        {
                            this.setStatus(ServiceStatusConstant.P010_PRINT_CHOHYO_WRITE_PRINT_INF.Success);
                        }
                        else
                        {
                            this.setStatus(ServiceStatusConstant.P010_PRINT_CHOHYO_WRITE_PRINT_INF.Failed);
                            // Raises the flag so that success in the groups that follow does not
                            // hide this failure.
                            failed = true;
                        }
                    }
                }
                catch
                {
                    this.setStatus(ServiceStatusConstant.P010_PRINT_CHOHYO_WRITE_PRINT_INF.Failed);
                    failed = true;
                }
            }

            if (printInf.IshikiPrintJunSeteiInf != null)
            {
                //意識印刷順設定
                try
                {
                    using (DataBaseAccess da = this.getDataBaseAccess(typeof(ProcedureConstant.WriteIshikiPrintJunSetei).Name,
                        printInf.DBConnection.InstanceName, printInf.DBConnection.UserName, printInf.DBConnection.Password, printInf.BukenName))
                    {
                        // Uses the same parameter name and row type as the print-order write, but
                        // a different procedure, so the two print orders are saved separately.
                        da.SetParam("UdtPrintJunSeteiInf", SqlDbType.Structured, DataObjectUtility.List2DataTable(printInf.IshikiPrintJunSeteiInf));
                        da.ExecProcedure();
                        if (da.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.SUCCESS)
                        {
                            this.setStatus(ServiceStatusConstant.P010_PRINT_CHOHYO_WRITE_PRINT_INF.Success);
                        }
                        else
                        {
                            this.setStatus(ServiceStatusConstant.P010_PRINT_CHOHYO_WRITE_PRINT_INF.Failed);
                            failed = true;
                        }
                    }
                }
                catch
                {
                    this.setStatus(ServiceStatusConstant.P010_PRINT_CHOHYO_WRITE_PRINT_INF.Failed);
                    failed = true;
                }
            }

            if (printInf.CalcOptionInf != null)
            {
                //印刷オプション情報
                try
                {
                    using (DataBaseAccess da = this.getDataBaseAccess(typeof(ProcedureConstant.WriteCalcOption).Name,
                        printInf.DBConnection.InstanceName, printInf.DBConnection.UserName, printInf.DBConnection.Password, printInf.BukenName))
                    {
                        // Option rows go through their own table parameter name,
                        // UdtMstCalcOptionInf, to the WriteCalcOption procedure.
                        da.SetParam("UdtMstCalcOptionInf", SqlDbType.Structured, DataObjectUtility.List2DataTable(printInf.CalcOptionInf));
                        da.ExecProcedure();
                        if (da.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.SUCCESS)
                        {
                            this.setStatus(ServiceStatusConstant.P010_PRINT_CHOHYO_WRITE_PRINT_INF.Success);
                        }
                        else
                        {
                            this.setStatus(ServiceStatusConstant.P010_PRINT_CHOHYO_WRITE_PRINT_INF.Failed);
                        }
                    }
                }
                catch
                {
                    this.setStatus(ServiceStatusConstant.P010_PRINT_CHOHYO_WRITE_PRINT_INF.Failed);
                }
            }

            // Example: the print-info write fails and the print-order write succeeds. The last
            // status set by the blocks is then Success, and this check makes the final status
            // Failed before returnResponse.
            if (failed)
            {
                this.setStatus(ServiceStatusConstant.P010_PRINT_CHOHYO_WRITE_PRINT_INF.Failed);
            }

            //返却
            this.returnResponse();
        }

        /// <summary>
        /// 指定された物件が存在するかを確認します。
        /// </summary>
        /// <param name="request">リクエスト</param>
        public void CheckExistsBuken(WsQueryBukenBase request)
        {
            // 物件データベースの確認を行います。
            try
            {
                // Unlike the other operations, no property name is passed when opening access. The
                // property name goes into the DB_MEISHO parameter instead.
                using (DataBaseAccess da = this.getDataBaseAccess(typeof(ProcedureConstant.ReadDatabaseCheck).Name,
                    request.DBConnection.InstanceName, request.DBConnection.UserName, request.DBConnection.Password))
                {
                    // The database name is the DB_PREFIX setting followed by BukenName; for
                    // example, prefix P and property ABC give PABC. An empty prefix setting would
                    // leave just the property name.
                    da.SetParam("DB_MEISHO", SqlDbType.VarChar, Properties.Settings.Default.DB_PREFIX + request.BukenName);
                    da.ExecProcedure();

                    // Only a SUCCESS return value counts as the database existing. Any other
                    // value, like an exception, falls through to the Failed path below.
                    if (da.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.SUCCESS)
                    {
                        this.setStatus(ServiceStatusConstant.P010_PRINT_CHOHYO_CHECK_EXISTS_BUKEN.Success);
                        this.returnResponse();
                        // Returning here keeps the Failed status below from replacing the Success
                        // just set.
                        return;
                    }
                }
            }
            catch { }

            // 失敗として処理を終了します。
            this.setStatus(ServiceStatusConstant.P010_PRINT_CHOHYO_CHECK_EXISTS_BUKEN.Failed);
            // Reached on a non-success return or after any exception, including one thrown by a
            // null DBConnection or missing setting.
            this.returnResponse();
            return;
        }
    }
}
