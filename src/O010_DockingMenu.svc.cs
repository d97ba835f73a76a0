/*
 * Copies setting lists from one database to another through stored procedures. In each public
 * method, every list is read by a procedure on the BaseMoto connection, turned into a DataTable,
 * and passed as a table-valued parameter to one write procedure on the BaseSaki connection. Each
 * method finishes by calling setStatus and then returnResponse exactly once. If any procedure
 * returns ERROR, the method reports FAILURE, responds, and returns before any later step runs. The
 * only state the methods share is the status and response handling they use from KFnServiceBase.
 */
using K_FN_COMMON_LIB.Constant;
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.DataObject.WebService;
using K_FN_SERVER.Base;
using K_FN_SERVER_LIB.Constant.Procedure;
using SYMETEC_COMMON_LIB.Utility;
using System.Collections.Generic;
using System.Data;

namespace K_FN_SERVER
{
    /// <summary>
    /// コントロール登録・取込ドッキングメニュー
    /// </summary>
    public partial class O010_DockingMenu : KFnServiceBase, IO010_DockingMenu
    {
        /// <summary>
        /// ドッキング情報書き込みの共通オプション設定
        /// </summary>
        /// <param name="wsDockingFromToDBInf">共通情報書き込みの情報</param>
        public void WriteDockingWorkComOption(WsDockingFromToDBInf wsDockingFromToDBInf)
        {
            // The empty list is only a starting value, because the read below always replaces it
            // before the write can use it.
            IEnumerable<UdtMstComOptionInf> udtMstComOptionInfList = new List<UdtMstComOptionInf>();

            // The procedure name passed here is the name of the nested type, so renaming that type
            // changes the procedure that is called. The using block disposes the read access
            // before the write access is created, so the two are never open together.
            using (var readAccess = getDataBaseAccess(
                typeof(ProcedureConstant.ReadComOptionList).Name,
                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.UserName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                udtMstComOptionInfList = readAccess.ExecProcedure<UdtMstComOptionInf>();

                // The result list has already been assigned at this point, but on ERROR it is
                // dropped and nothing is written.
                if (readAccess.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    // Status is set before returnResponse so the response carries FAILURE, and the
                    // return skips the write and the SUCCESS status below.
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.FAILURE);
                    returnResponse();
                    return;
                }
            }

            // The write goes to the BaseSaki connection and project, which are taken from the same
            // request object as the source.
            using (var writeAccess = getDataBaseAccess(
                typeof(ProcedureConstant.WriteDockingWorkComOption).Name,
                wsDockingFromToDBInf.BaseSaki.DBConnection.InstanceName,
                wsDockingFromToDBInf.BaseSaki.DBConnection.UserName,
                wsDockingFromToDBInf.BaseSaki.DBConnection.Password,
                wsDockingFromToDBInf.BaseSaki.BukenName))
            {
                // パラメータをセット
                writeAccess.SetParam("UdtMstComOptionInf"
                                    , SqlDbType.Structured
                                    , DataObjectUtility.List2DataTable(udtMstComOptionInfList));

                // No rows are read back from the write procedure; its outcome is judged only by
                // ReturnValue.
                writeAccess.ExecProcedure();

                // A write failure is reported the same way as a read failure, and nothing in this
                // method undoes work the procedure may already have done.
                if (writeAccess.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.FAILURE);
                    returnResponse();
                    return;
                }
            }

            // Reached only when neither the read nor the write reported ERROR.
            setStatus(ServiceStatusConstant.O010_DOCKING_MENU.SUCCESS);
            returnResponse();
        }

        /// <summary>
        /// ドッキング情報書き込みの工事基本情報設定
        /// </summary>
        /// <param name="wsDockingFromToDBInf">共通情報書き込みの情報</param>
        public void WriteDockingWorkCalcOption(WsDockingFromToDBInf wsDockingFromToDBInf)
        {
            // Five lists are read one after another from the source, and all of them are sent
            // together in a single write at the end. The write runs only if all five reads
            // succeed.
            IEnumerable<UdtMstCalcOptionInf> udtMstCalcOptionInfListL = new List<UdtMstCalcOptionInf>();
            IEnumerable<UdtMstMinusBuiInf> udtMstMinusBuiInfList = new List<UdtMstMinusBuiInf>();
            IEnumerable<UdtMstAutoBuiInf> udtMstAutoBuiInfList = new List<UdtMstAutoBuiInf>();
            IEnumerable<UdtMstDaiShoBuiInf> udtMstDaiShoBuiInfList = new List<UdtMstDaiShoBuiInf>();
            IEnumerable<UdtMstShotBuiInf> udtMstShotBuiInfList = new List<UdtMstShotBuiInf>();

            using (var readAccess = getDataBaseAccess(
                typeof(ProcedureConstant.ReadCalcOptionList).Name,
                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.UserName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                wsDockingFromToDBInf.BaseMoto.BukenName))
            {

                //【基本情報設定】
                readAccess.SetParam("SHORI_KBN", SqlDbType.Int, FnCommonConstant.CAL_OPTION_SHORI_KBN.SHIAGE_KEISANSHO);
                // OPT_KBN and OPT_CD are both passed as 0, so the rows returned are decided by how
                // the procedure handles these values with the fixed SHORI_KBN.
                readAccess.SetParam("OPT_KBN", SqlDbType.Int, 0);
                readAccess.SetParam("OPT_CD", SqlDbType.Int, 0);
                // This is the only read in the file that takes parameters; the other reads run
                // their procedures with none.
                udtMstCalcOptionInfListL = readAccess.ExecProcedure<UdtMstCalcOptionInf>();

                if (readAccess.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.FAILURE);
                    returnResponse();
                    return;
                }
            }
            // The procedure type name is used exactly as it is spelled, because it selects the
            // procedure by name.
            using (var readAccess = getDataBaseAccess(
                typeof(ProcedureConstant.ReadMainusBuiSeteiList).Name,
                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.UserName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                udtMstMinusBuiInfList = readAccess.ExecProcedure<UdtMstMinusBuiInf>();


                // Each read is checked before the next one starts. For example, if the third read
                // (auto settings) returns ERROR, the fourth and fifth reads and the write never
                // run.
                if (readAccess.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.FAILURE);
                    returnResponse();
                    return;
                }
            }
            using (var readAccess = getDataBaseAccess(
                typeof(ProcedureConstant.ReadAutoBuiSeteiList).Name,
                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.UserName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                udtMstAutoBuiInfList = readAccess.ExecProcedure<UdtMstAutoBuiInf>();

                if (readAccess.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.FAILURE);
                    returnResponse();
                    return;
                }
            }
            using (var readAccess = getDataBaseAccess(
                typeof(ProcedureConstant.ReadDaiShoBuiTeigiList).Name,
                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.UserName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                // Like the other lists, this one is held in memory until the single write below.
                udtMstDaiShoBuiInfList = readAccess.ExecProcedure<UdtMstDaiShoBuiInf>();

                if (readAccess.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.FAILURE);
                    returnResponse();
                    return;
                }
            }
            using (var readAccess = getDataBaseAccess(
                typeof(ProcedureConstant.ReadShotBuiCodeSeteiList).Name,
                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.UserName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                // After this last read succeeds, all five lists are filled and the write can
                // start.
                udtMstShotBuiInfList = readAccess.ExecProcedure<UdtMstShotBuiInf>();

                if (readAccess.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.FAILURE);
                    returnResponse();
                    return;
                }
            }

            // All five tables go to one procedure call, so the destination receives them in one
            // call instead of five separate ones.
            using (var writeAccess = getDataBaseAccess(
                typeof(ProcedureConstant.WriteDockingWorkCalcOption).Name,
                wsDockingFromToDBInf.BaseSaki.DBConnection.InstanceName,
                wsDockingFromToDBInf.BaseSaki.DBConnection.UserName,
                wsDockingFromToDBInf.BaseSaki.DBConnection.Password,
                wsDockingFromToDBInf.BaseSaki.BukenName))
            {
                // パラメータをセット
                writeAccess.SetParam("UdtMstCalcOptionInf"
                                    , SqlDbType.Structured
                                    , DataObjectUtility.List2DataTable(udtMstCalcOptionInfListL));


                // With SqlDbType.Structured the DataTable is sent as a table-valued parameter. SQL
                // Server matches its columns by position, so the column order from List2DataTable
                // must match the table type, and the parameter name must match the procedure's.
                writeAccess.SetParam("UdtMstMinusBuiInf"
                                    , SqlDbType.Structured
                                    , DataObjectUtility.List2DataTable(udtMstMinusBuiInfList));


                // This parameter, like its neighbours, is set only by name, so the order of the
                // SetParam calls does not matter.
                writeAccess.SetParam("UdtMstAutoBuiInf"
                                    , SqlDbType.Structured
                                    , DataObjectUtility.List2DataTable(udtMstAutoBuiInfList));


                writeAccess.SetParam("UdtMstDaiShoBuiInf"
                                    , SqlDbType.Structured
                                    , DataObjectUtility.List2DataTable(udtMstDaiShoBuiInfList));


                // An empty source list still produces a DataTable, which is passed as an empty
                // table.
                writeAccess.SetParam("UdtMstShotBuiInf"
                                    , SqlDbType.Structured
                                    , DataObjectUtility.List2DataTable(udtMstShotBuiInfList));


                // The write procedure runs once, only after all five parameters have been set.
                writeAccess.ExecProcedure();

                // A failed write reports FAILURE just as a failed read does, and the SUCCESS
                // status below is skipped.
                if (writeAccess.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.FAILURE);
                    returnResponse();
                    return;
                }
            }

            // Reached only when all five reads and the write finished without ERROR.
            setStatus(ServiceStatusConstant.O010_DOCKING_MENU.SUCCESS);
            returnResponse();
        }
        /// <summary>
        /// Follows the same single read-then-write pattern as the common option method, using the
        /// compass option procedures.
        /// </summary>
        public void WriteDockingWorkCompassOption(WsDockingFromToDBInf wsDockingFromToDBInf)
        {
            // The empty list is only a starting value, and the read replaces it.
            IEnumerable<UdtMstCompassOptionInf> udtMstCompassOptionInfList = new List<UdtMstCompassOptionInf>();

            using (var readAccess = getDataBaseAccess(
                typeof(ProcedureConstant.ReadCompassOptionList).Name,
                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.UserName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                // This read takes no parameters, so the procedure returns whatever it selects from
                // the BaseMoto project.
                udtMstCompassOptionInfList = readAccess.ExecProcedure<UdtMstCompassOptionInf>();

                if (readAccess.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.FAILURE);
                    returnResponse();
                    return;
                }
            }

            // The destination procedure receives the whole list as one table, so a list with many
            // rows still needs only one call.
            using (var writeAccess = getDataBaseAccess(
                typeof(ProcedureConstant.WriteDockingWorkCompassOption).Name,
                wsDockingFromToDBInf.BaseSaki.DBConnection.InstanceName,
                wsDockingFromToDBInf.BaseSaki.DBConnection.UserName,
                wsDockingFromToDBInf.BaseSaki.DBConnection.Password,
                wsDockingFromToDBInf.BaseSaki.BukenName))
            {
                // パラメータをセット
                writeAccess.SetParam("UdtMstCompassOptionInf"
                                    , SqlDbType.Structured
                                    , DataObjectUtility.List2DataTable(udtMstCompassOptionInfList));

                writeAccess.ExecProcedure();

                // On ERROR the method responds with FAILURE and stops; the status and response are
                // each set only once per call.
                if (writeAccess.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.FAILURE);
                    returnResponse();
                    return;
                }
            }

            // SUCCESS is set only after both procedures returned without ERROR.
            setStatus(ServiceStatusConstant.O010_DOCKING_MENU.SUCCESS);
            returnResponse();
        }

        /// <summary>
        /// ドッキング情報書き込みの概要（レ点）情報設定
        /// </summary>
        /// <param name="wsDockingFromToDBInf">共通情報書き込みの情報</param>
        public void WriteDockingWorkGaiyo1(WsDockingFromToDBInf wsDockingFromToDBInf)
        {
            // The empty list is only a starting value, and the read replaces it.
            IEnumerable<UdtGaiyo1Inf> udtGaiyo1InfList = new List<UdtGaiyo1Inf>();

            using (var readAccess = getDataBaseAccess(
                typeof(ProcedureConstant.ReadGaiyo1).Name,
                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.UserName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                // The rows are read from the source project in a single call with no parameters.
                udtGaiyo1InfList = readAccess.ExecProcedure<UdtGaiyo1Inf>();

                if (readAccess.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.FAILURE);
                    returnResponse();
                    return;
                }
            }

            // Only the BaseSaki connection details are used from here on; the source has already
            // been closed when the using block ended.
            using (var writeAccess = getDataBaseAccess(
                typeof(ProcedureConstant.WriteDockingWorkGaiyo1).Name,
                wsDockingFromToDBInf.BaseSaki.DBConnection.InstanceName,
                wsDockingFromToDBInf.BaseSaki.DBConnection.UserName,
                wsDockingFromToDBInf.BaseSaki.DBConnection.Password,
                wsDockingFromToDBInf.BaseSaki.BukenName))
            {
                // パラメータをセット
                writeAccess.SetParam("UdtGaiyo1Inf"
                                    , SqlDbType.Structured
                                    , DataObjectUtility.List2DataTable(udtGaiyo1InfList));

                // As in the other methods, the write returns no data and its outcome is taken only
                // from ReturnValue.
                writeAccess.ExecProcedure();

                if (writeAccess.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.FAILURE);
                    returnResponse();
                    return;
                }
            }

            // Both steps completed without ERROR, so the response reports SUCCESS.
            setStatus(ServiceStatusConstant.O010_DOCKING_MENU.SUCCESS);
            returnResponse();
        }

        /// <summary>
        /// ドッキング情報書き込みの仕上区分登録
        /// </summary>
        /// <param name="wsDockingFromToDBInf">共通情報書き込みの情報</param>
        public void WriteDockingWorkShiageKbnSetei(WsDockingFromToDBInf wsDockingFromToDBInf)
        {
            // The empty list is only a starting value, and the read replaces it.
            IEnumerable<UdtShiageKbnSeteiInf> udtShiageKbnSeteiInfList = new List<UdtShiageKbnSeteiInf>();

            using (var readAccess = getDataBaseAccess(
                typeof(ProcedureConstant.ReadShiageKbnSetei).Name,
                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.UserName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                // The rows are read from the source project with no parameters.
                udtShiageKbnSeteiInfList = readAccess.ExecProcedure<UdtShiageKbnSeteiInf>();

                if (readAccess.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.FAILURE);
                    returnResponse();
                    return;
                }
            }

            // Like the other write steps, this opens the destination only after the source read
            // has finished and been checked.
            using (var writeAccess = getDataBaseAccess(
                typeof(ProcedureConstant.WriteDockingWorkShiageKbnSetei).Name,
                wsDockingFromToDBInf.BaseSaki.DBConnection.InstanceName,
                wsDockingFromToDBInf.BaseSaki.DBConnection.UserName,
                wsDockingFromToDBInf.BaseSaki.DBConnection.Password,
                wsDockingFromToDBInf.BaseSaki.BukenName))
            {
                // パラメータをセット
                writeAccess.SetParam("UdtShiageKbnSeteiInf"
                                    , SqlDbType.Structured
                                    , DataObjectUtility.List2DataTable(udtShiageKbnSeteiInfList));

                // The write procedure is handed the list converted by List2DataTable, and its
                // result rows are not used.
                writeAccess.ExecProcedure();

                // An error here ends the method with FAILURE after the read has already completed.
                if (writeAccess.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.FAILURE);
                    returnResponse();
                    return;
                }
            }

            // Reached only when both procedures returned without ERROR.
            setStatus(ServiceStatusConstant.O010_DOCKING_MENU.SUCCESS);
            returnResponse();
        }
    }
}
