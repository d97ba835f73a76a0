/*
 * Copies name-master lists from a source database to a destination database, and runs four docking
 * option procedures that each take no parameters. WriteDockingWorkMeishoTsuika runs twelve read
 * procedures one after another on the BaseMoto connection, each in its own DataBaseAccess. It
 * keeps each result in a local list, then passes all twelve lists as table parameters to a single
 * write procedure on the BaseSaki connection. The four option methods each run one procedure on
 * the connection described by their WsQueryBukenBase. Each method calls setStatus and then
 * returnResponse exactly once: RUN_SQL_ERROR at the first procedure whose return value is ERROR,
 * or NOMAL after every call has passed.
 */
using K_FN_COMMON_LIB.Constant;
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.DataObject.WebService;
using K_FN_SERVER.Base;
using K_FN_SERVER_LIB.Constant.Procedure;
using SYMETEC_COMMON_LIB.Utility;
using SYMETEC_SERVER_LIB.Constant;
using SYMETEC_SERVER_LIB.DataBase;
using System.Collections.Generic;

namespace K_FN_SERVER
{
    /// <summary>
    /// ドッキングの処理を行うサービスクラス
    /// </summary>
    public partial class O010_DockingMenu : KFnServiceBase, IO010_DockingMenu
    {
        #region List
        /// <summary>
        /// ドッキングワーク名称情報追加処理
        /// </summary>
        /// <param name="wsDockingFromToDBInf">WSドッキング先DB情報</param>
        public void WriteDockingWorkMeishoTsuika(WsDockingFromToDBInf wsDockingFromToDBInf)
        {
            // These twelve locals hold one result each from the source reads below. The early
            // returns mean the write block is reached only after every read has replaced its empty
            // starting list, so those empty lists never reach the destination procedure.
            IEnumerable<UdtMstShumokuNmInf> lstMstShumokuNmInf = new List<UdtMstShumokuNmInf>();
            IEnumerable<UdtMstKamokuNmInf> lstMstKamokuNmInf = new List<UdtMstKamokuNmInf>();
            IEnumerable<UdtMstBuiNmInf> lstMstBuiNmInf = new List<UdtMstBuiNmInf>();
            IEnumerable<UdtMstShukeiNmInf> lstMstShukeiNmInf = new List<UdtMstShukeiNmInf>();
            IEnumerable<UdtMstNaigaiNmInf> lstMstNaigaiNmInf = new List<UdtMstNaigaiNmInf>();
            IEnumerable<UdtMstShiageKbnNmInf> lstMstShiageKbnNmInf = new List<UdtMstShiageKbnNmInf>();
            IEnumerable<UdtMstHeyaTypeNmInf> lstMstHeyaTypeNmInf = new List<UdtMstHeyaTypeNmInf>();
            IEnumerable<UdtMstHeyaNmInf> lstMstHeyaNmInf = new List<UdtMstHeyaNmInf>();
            IEnumerable<UdtMstBashoNmInf> lstMstBashoNmInf = new List<UdtMstBashoNmInf>();
            IEnumerable<UdtMstShiageNmInf> lstMstShiageNmInf = new List<UdtMstShiageNmInf>();
            IEnumerable<UdtMstKikakuNmInf> lstMstKikakuNmInf = new List<UdtMstKikakuNmInf>();
            IEnumerable<UdtMstTaniInf> lstMstTaniInf = new List<UdtMstTaniInf>();
            // Each read names its procedure by the Name of a ProcedureConstant nested type and
            // connects with the BaseMoto instance, user, password and BukenName. Leaving the using
            // block disposes the access object before the next read opens its own, so no two reads
            // share one object.
            using (DataBaseAccess dbaMoto = getDataBaseAccess(
                typeof(ProcedureConstant.ReadShumokuMeishoList).Name,
                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.UserName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                // SHORI_KBN is passed as the integer 2 and MEISHO_MST_DB as a null VarChar. The
                // same two parameters, with the same values, are set for eleven of the twelve
                // reads. The unit-master read near the end sets neither.
                dbaMoto.SetParam("SHORI_KBN", System.Data.SqlDbType.Int, 2);
                dbaMoto.SetParam("MEISHO_MST_DB", System.Data.SqlDbType.VarChar, null);

                // The generic ExecProcedure returns the rows typed as UdtMstShumokuNmInf. The code
                // checks ReturnValue right after the call, so it decides success from the
                // procedure's return value and not from how many rows came back.
                lstMstShumokuNmInf = dbaMoto.ExecProcedure<UdtMstShumokuNmInf>();
                // On ERROR the status is set and the response is sent from inside the using block,
                // and then the method returns. Leaving the block still disposes the access object.
                // The destination has not been called yet at this point, so a failed read changes
                // nothing there.
                if (dbaMoto.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.RUN_SQL_ERROR);
                    returnResponse();
                    return;
                }
            }

            // The subject-name read follows the same pattern with its own access object: the same
            // two parameters, a typed result, and an early return on ERROR.
            using (DataBaseAccess dbaMoto = getDataBaseAccess(
                typeof(ProcedureConstant.ReadKamokuMeishoList).Name,
                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.UserName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                dbaMoto.SetParam("SHORI_KBN", System.Data.SqlDbType.Int, 2);
                dbaMoto.SetParam("MEISHO_MST_DB", System.Data.SqlDbType.VarChar, null);

                // This result replaces the empty starting list and becomes the UdtMstKamokuNmInf
                // table parameter of the destination write.
                lstMstKamokuNmInf = dbaMoto.ExecProcedure<UdtMstKamokuNmInf>();
                if (dbaMoto.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.RUN_SQL_ERROR);
                    returnResponse();
                    return;
                }
            }

            // The part-name read follows the same pattern. Any ERROR here stops the method before
            // the tally-name read and every read after it.
            using (DataBaseAccess dbaMoto = getDataBaseAccess(
                typeof(ProcedureConstant.ReadBuiMeishoList).Name,
                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.UserName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                dbaMoto.SetParam("SHORI_KBN", System.Data.SqlDbType.Int, 2);
                dbaMoto.SetParam("MEISHO_MST_DB", System.Data.SqlDbType.VarChar, null);

                lstMstBuiNmInf = dbaMoto.ExecProcedure<UdtMstBuiNmInf>();
                if (dbaMoto.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.RUN_SQL_ERROR);
                    returnResponse();
                    return;
                }
            }

            // The tally-name read follows the same pattern. Its rows become the UdtMstShukeiNmInf
            // table parameter.
            using (DataBaseAccess dbaMoto = getDataBaseAccess(
                typeof(ProcedureConstant.ReadShukeiMeishoList).Name,
                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.UserName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                dbaMoto.SetParam("SHORI_KBN", System.Data.SqlDbType.Int, 2);
                dbaMoto.SetParam("MEISHO_MST_DB", System.Data.SqlDbType.VarChar, null);

                lstMstShukeiNmInf = dbaMoto.ExecProcedure<UdtMstShukeiNmInf>();
                if (dbaMoto.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.RUN_SQL_ERROR);
                    returnResponse();
                    return;
                }
            }

            // The interior/exterior-name read follows the same pattern with the same two
            // parameters.
            using (DataBaseAccess dbaMoto = getDataBaseAccess(
                typeof(ProcedureConstant.ReadNaigaiMeishoList).Name,
                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.UserName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                dbaMoto.SetParam("SHORI_KBN", System.Data.SqlDbType.Int, 2);
                dbaMoto.SetParam("MEISHO_MST_DB", System.Data.SqlDbType.VarChar, null);

                lstMstNaigaiNmInf = dbaMoto.ExecProcedure<UdtMstNaigaiNmInf>();
                if (dbaMoto.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.RUN_SQL_ERROR);
                    returnResponse();
                    return;
                }
            }

            // This read fetches the finish-category names. It is a separate procedure and list
            // from the finish-name read further down, which uses its own type.
            using (DataBaseAccess dbaMoto = getDataBaseAccess(
                typeof(ProcedureConstant.ReadShiageKbnMeishoList).Name,
                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.UserName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                dbaMoto.SetParam("SHORI_KBN", System.Data.SqlDbType.Int, 2);
                dbaMoto.SetParam("MEISHO_MST_DB", System.Data.SqlDbType.VarChar, null);

                lstMstShiageKbnNmInf = dbaMoto.ExecProcedure<UdtMstShiageKbnNmInf>();
                if (dbaMoto.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.RUN_SQL_ERROR);
                    returnResponse();
                    return;
                }
            }

            // The room-type name read follows the same pattern, and ERROR ends the method with
            // RUN_SQL_ERROR.
            using (DataBaseAccess dbaMoto = getDataBaseAccess(
                typeof(ProcedureConstant.ReadHeyaTypeMeishoList).Name,
                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.UserName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                dbaMoto.SetParam("SHORI_KBN", System.Data.SqlDbType.Int, 2);
                dbaMoto.SetParam("MEISHO_MST_DB", System.Data.SqlDbType.VarChar, null);

                lstMstHeyaTypeNmInf = dbaMoto.ExecProcedure<UdtMstHeyaTypeNmInf>();
                if (dbaMoto.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.RUN_SQL_ERROR);
                    returnResponse();
                    return;
                }
            }

            // The room-name read follows the same pattern. Its rows go into UdtMstHeyaNmInf.
            using (DataBaseAccess dbaMoto = getDataBaseAccess(
                typeof(ProcedureConstant.ReadHeyaMeishoList).Name,
                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.UserName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                dbaMoto.SetParam("SHORI_KBN", System.Data.SqlDbType.Int, 2);
                dbaMoto.SetParam("MEISHO_MST_DB", System.Data.SqlDbType.VarChar, null);

                lstMstHeyaNmInf = dbaMoto.ExecProcedure<UdtMstHeyaNmInf>();
                if (dbaMoto.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.RUN_SQL_ERROR);
                    returnResponse();
                    return;
                }
            }

            // The place-name read follows the same pattern.
            using (DataBaseAccess dbaMoto = getDataBaseAccess(
                typeof(ProcedureConstant.ReadBashoMeishoList).Name,
                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.UserName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                dbaMoto.SetParam("SHORI_KBN", System.Data.SqlDbType.Int, 2);
                dbaMoto.SetParam("MEISHO_MST_DB", System.Data.SqlDbType.VarChar, null);

                lstMstBashoNmInf = dbaMoto.ExecProcedure<UdtMstBashoNmInf>();
                if (dbaMoto.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.RUN_SQL_ERROR);
                    returnResponse();
                    return;
                }
            }

            // The finish-name read calls the ReadShiageMeishoAllList procedure, the All-list
            // variant, but still passes the same SHORI_KBN and MEISHO_MST_DB values as the other
            // reads.
            using (DataBaseAccess dbaMoto = getDataBaseAccess(
                typeof(ProcedureConstant.ReadShiageMeishoAllList).Name,
                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.UserName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                dbaMoto.SetParam("SHORI_KBN", System.Data.SqlDbType.Int, 2);
                dbaMoto.SetParam("MEISHO_MST_DB", System.Data.SqlDbType.VarChar, null);

                lstMstShiageNmInf = dbaMoto.ExecProcedure<UdtMstShiageNmInf>();
                if (dbaMoto.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.RUN_SQL_ERROR);
                    returnResponse();
                    return;
                }
            }

            // The specification-name read also calls an All-list procedure,
            // ReadKikakuMeishoAllList, with the same two parameters as the others.
            using (DataBaseAccess dbaMoto = getDataBaseAccess(
                typeof(ProcedureConstant.ReadKikakuMeishoAllList).Name,
                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.UserName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                dbaMoto.SetParam("SHORI_KBN", System.Data.SqlDbType.Int, 2);
                dbaMoto.SetParam("MEISHO_MST_DB", System.Data.SqlDbType.VarChar, null);

                lstMstKikakuNmInf = dbaMoto.ExecProcedure<UdtMstKikakuNmInf>();
                if (dbaMoto.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.RUN_SQL_ERROR);
                    returnResponse();
                    return;
                }
            }

            // The unit-master read calls ReadTaniMasterList with no parameters set. This is the
            // one read in the method without SHORI_KBN or MEISHO_MST_DB.
            using (DataBaseAccess dbaMoto = getDataBaseAccess(
                typeof(ProcedureConstant.ReadTaniMasterList).Name,
                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.UserName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                // The unit rows are typed as UdtMstTaniInf and are later passed under that same
                // name.
                lstMstTaniInf = dbaMoto.ExecProcedure<UdtMstTaniInf>();
                if (dbaMoto.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.RUN_SQL_ERROR);
                    returnResponse();
                    return;
                }
            }

            // The write opens a new access object on the BaseSaki connection, which is a separate
            // connection description from the BaseMoto one used by every read. All twelve lists go
            // to this one procedure in a single call.
            using (DataBaseAccess dba = getDataBaseAccess(
                typeof(ProcedureConstant.WriteDockingWorkMeishoTsuika).Name,
                wsDockingFromToDBInf.BaseSaki.DBConnection.InstanceName,
                wsDockingFromToDBInf.BaseSaki.DBConnection.UserName,
                wsDockingFromToDBInf.BaseSaki.DBConnection.Password,
                wsDockingFromToDBInf.BaseSaki.BukenName))
            {
                // Each list is turned into a DataTable by List2DataTable and passed as a
                // Structured, table-valued parameter. Each parameter is named after its row type,
                // and each of the twelve lists is passed exactly once.
                dba.SetParam("UdtMstShumokuNmInf", System.Data.SqlDbType.Structured, DataObjectUtility.List2DataTable(lstMstShumokuNmInf));
                dba.SetParam("UdtMstKamokuNmInf", System.Data.SqlDbType.Structured, DataObjectUtility.List2DataTable(lstMstKamokuNmInf));
                dba.SetParam("UdtMstBuiNmInf", System.Data.SqlDbType.Structured, DataObjectUtility.List2DataTable(lstMstBuiNmInf));
                dba.SetParam("UdtMstShukeiNmInf", System.Data.SqlDbType.Structured, DataObjectUtility.List2DataTable(lstMstShukeiNmInf));
                dba.SetParam("UdtMstNaigaiNmInf", System.Data.SqlDbType.Structured, DataObjectUtility.List2DataTable(lstMstNaigaiNmInf));
                dba.SetParam("UdtMstShiageKbnNmInf", System.Data.SqlDbType.Structured, DataObjectUtility.List2DataTable(lstMstShiageKbnNmInf));
                dba.SetParam("UdtMstHeyaTypeNmInf", System.Data.SqlDbType.Structured, DataObjectUtility.List2DataTable(lstMstHeyaTypeNmInf));
                dba.SetParam("UdtMstHeyaNmInf", System.Data.SqlDbType.Structured, DataObjectUtility.List2DataTable(lstMstHeyaNmInf));
                dba.SetParam("UdtMstBashoNmInf", System.Data.SqlDbType.Structured, DataObjectUtility.List2DataTable(lstMstBashoNmInf));
                dba.SetParam("UdtMstShiageNmInf", System.Data.SqlDbType.Structured, DataObjectUtility.List2DataTable(lstMstShiageNmInf));
                dba.SetParam("UdtMstKikakuNmInf", System.Data.SqlDbType.Structured, DataObjectUtility.List2DataTable(lstMstKikakuNmInf));
                // The unit list is the twelfth and last table parameter. It is the only one whose
                // read took no parameters.
                dba.SetParam("UdtMstTaniInf", System.Data.SqlDbType.Structured, DataObjectUtility.List2DataTable(lstMstTaniInf));

                // The non-generic ExecProcedure is used because no rows are read back from the
                // write. Success is decided only by ReturnValue on the next line.
                dba.ExecProcedure();
                // An ERROR here comes after all twelve reads have passed. The response still
                // carries the same RUN_SQL_ERROR status as a failed read, so the status alone does
                // not show which step failed.
                if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.RUN_SQL_ERROR);
                    returnResponse();
                    return;
                }
            }

            // This point is reached only when none of the thirteen procedure calls in this method
            // returned ERROR. Only then is NOMAL set, followed by a single response.
            setStatus(ServiceStatusConstant.O010_DOCKING_MENU.NOMAL);
            returnResponse();
        }
        #endregion List

        #region オプション情報設定(共通)
        /// <summary>
        /// 共通オプション情報追加処理
        /// </summary>
        /// <param name="wsQueryBukenBase">WS物件基本検索クラス</param>
        public void WriteComOption(WsQueryBukenBase wsQueryBukenBase)
        {
            // The procedure is named by the ProcedureConstant.WriteDockingComOption type, and the
            // connection comes from wsQueryBukenBase with BukenName as the last argument. No
            // parameters are set before the procedure runs.
            using (DataBaseAccess dba = getDataBaseAccess(
                typeof(ProcedureConstant.WriteDockingComOption).Name,
                wsQueryBukenBase.DBConnection.InstanceName,
                wsQueryBukenBase.DBConnection.UserName,
                wsQueryBukenBase.DBConnection.Password,
                wsQueryBukenBase.BukenName))
            {
                // Only an ERROR return value counts as failure. Any other value falls through to the
                // success status.
                dba.ExecProcedure();
                // The error branch sends its response inside the using block and returns, so the
                // statements after the block do not run.
                if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.RUN_SQL_ERROR);
                    returnResponse();
                    return;
                }
            }

            // Reached only when the procedure did not return ERROR. The response is sent exactly once
            // per call, either here or in the error branch.
            setStatus(ServiceStatusConstant.O010_DOCKING_MENU.NOMAL);
            // Because the error branch returns, the success path's setStatus and returnResponse
            // never follow a response that has already been sent.
            returnResponse();
        }
        #endregion

        #region 算出オプション情報設定
        /// <summary>
        /// 算出オプション追加処理
        /// </summary>
        /// <param name="wsQueryBukenBase">WS物件基本検索クラス</param>
        public void WriteCalcOptionInf(WsQueryBukenBase wsQueryBukenBase)
        {
            // This method builds its access object the same way as the common-option write, but
            // names the WriteDockingCalcOption procedure. It also sets no parameters.
            using (DataBaseAccess dba = getDataBaseAccess(
                typeof(ProcedureConstant.WriteDockingCalcOption).Name,
                wsQueryBukenBase.DBConnection.InstanceName,
                wsQueryBukenBase.DBConnection.UserName,
                wsQueryBukenBase.DBConnection.Password,
                wsQueryBukenBase.BukenName))
            {
                // An ERROR return value sends the error status and returns before the success status
                // is set.
                dba.ExecProcedure();
                // The return value is compared only with ERROR, so any other value the procedure
                // returns goes on to the NOMAL status below.
                if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.RUN_SQL_ERROR);
                    returnResponse();
                    return;
                }
            }

            // Here the procedure did not return ERROR, and the access object has already been
            // disposed when the using block closed.
            setStatus(ServiceStatusConstant.O010_DOCKING_MENU.NOMAL);
            returnResponse();
        }
        #endregion 算出オプション情報設定

        #region コンパスオプション情報設定
        /// <summary>
        /// コンパスオプション追加処理
        /// </summary>
        /// <param name="wsQueryBukenBase">WS物件基本検索クラス</param>
        public void WriteCompassOptionInf(WsQueryBukenBase wsQueryBukenBase)
        {
            // The compass-option write uses the same connection fields and names the
            // WriteDockingCompassOption procedure. It sets no parameters.
            using (DataBaseAccess dba = getDataBaseAccess(
                typeof(ProcedureConstant.WriteDockingCompassOption).Name,
                wsQueryBukenBase.DBConnection.InstanceName,
                wsQueryBukenBase.DBConnection.UserName,
                wsQueryBukenBase.DBConnection.Password,
                wsQueryBukenBase.BukenName))
            {
                // An ERROR return value sends the error status and returns. Any other value is
                // treated as success.
                dba.ExecProcedure();
                if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    // The error status is the same RUN_SQL_ERROR used throughout this class's
                    // docking menu, so a caller sees the same code whichever option write failed.
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.RUN_SQL_ERROR);
                    returnResponse();
                    return;
                }
            }

            // NOMAL is set only after the access object has been disposed, and returnResponse is
            // then called once.
            setStatus(ServiceStatusConstant.O010_DOCKING_MENU.NOMAL);
            returnResponse();
        }
        #endregion コンパスオプション情報設定

        #region 概要その他情報設定
        /// <summary>
        /// 概要その他情報追加処理
        /// </summary>
        /// <param name="wsQueryBukenBase">WS物件基本検索クラス</param>
        public void WriteGaiyo1(WsQueryBukenBase wsQueryBukenBase)
        {
            // The overview-info write names the WriteDockingGaiyo1 procedure and, like the other
            // option writes, runs it with no parameters on the wsQueryBukenBase connection.
            using (DataBaseAccess dba = getDataBaseAccess(
                typeof(ProcedureConstant.WriteDockingGaiyo1).Name,
                wsQueryBukenBase.DBConnection.InstanceName,
                wsQueryBukenBase.DBConnection.UserName,
                wsQueryBukenBase.DBConnection.Password,
                wsQueryBukenBase.BukenName))
            {
                // An ERROR return value sends the error status and returns. Any other value is
                // treated as success.
                dba.ExecProcedure();
                if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    // This is the same failure handling as the other option writes: RUN_SQL_ERROR,
                    // one response, and an early return.
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.RUN_SQL_ERROR);
                    returnResponse();
                    return;
                }
            }

            // This is reached only when the procedure's return value was not ERROR, and it
            // finishes the method with the single success response.
            setStatus(ServiceStatusConstant.O010_DOCKING_MENU.NOMAL);
            returnResponse();
        }
        #endregion
    }
}
