/*
 * Copies finishing-related data from one database to another for a docking operation, in two
 * service methods of the same partial class. Each method opens a fresh data-access object per
 * stored procedure against the source connection in BaseMoto, reads every result set into a typed
 * list, then opens one more against the destination connection in BaseSaki and hands all lists to
 * a single write procedure as table-valued parameters. Every step checks the procedure's return
 * value; on ERROR the method sets the error status, returns the response and stops, so a failure
 * in any read means nothing reaches the destination in that call. Only a completed write leads to
 * the SUCCESS status.
 */
using System.Collections.Generic;
using System.Data;
using K_FN_COMMON_LIB.DataObject.WebService;
using K_FN_SERVER.Base;
using SYMETEC_COMMON_LIB.Utility;
using SYMETEC_SERVER_LIB.Constant;
using K_FN_SERVER_LIB.Constant.Procedure;
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.Constant;

namespace K_FN_SERVER
{
    public partial class O010_DockingMenu : KFnServiceBase, IO010_DockingMenu
    {
        /// <summary>
        /// Reads the finishing list and its kikaku list from the source and writes both to the
        /// destination in one procedure call, reporting success or error through setStatus followed
        /// by returnResponse.
        /// </summary>
        public void WriteDockingWorkShiageList(WsDockingFromToDBInf wsDockingFromToDBInf)
        {
            // The empty lists are the starting values; each is replaced by the result of its read
            // before the write uses it.
            IEnumerable<UdtShiageListInf> udtShiageListInfList = new List<UdtShiageListInf>();
            IEnumerable<UdtShiageListKikakuInf> udtShiageListKikakuInfList = new List<UdtShiageListKikakuInf>();

            // typeof(...).Name yields the nested constant type's simple name, which is passed as
            // the first argument together with the source instance, user, password and BukenName.
            using (var dba = getDataBaseAccess(
                typeof(ProcedureConstant.ReadShiageList).Name,
                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.UserName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                // These three parameters are fixed values and do not depend on the request;
                // BUI_CD_KBN is sent as null.
                dba.SetParam("SHORI_KBN", SqlDbType.Int, 1);
                dba.SetParam("BUI_CD_KBN", SqlDbType.Int, null);
                dba.SetParam("SHIAGE_CD_SORT", SqlDbType.Char, "1");

                //プロシージャ実行
                udtShiageListInfList = dba.ExecProcedure<UdtShiageListInf>();

                // Only a return value equal to ERROR stops the method; any other value lets it go
                // on to the next read. The using block still disposes dba when the method returns
                // from inside it.
                if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.ERROR);
                    returnResponse();
                    return;
                }
            }

            // The second read uses the same source connection details but a separate data-access
            // object, created after the first has been disposed.
            using (var dba = getDataBaseAccess(
                typeof(ProcedureConstant.ReadShiageListKikakuList).Name,
                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.UserName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                // SHORI_KBN and BUI_CD_KBN repeat the values of the first read; SHIAGE_CD_SORT is
                // not set for this procedure.
                dba.SetParam("SHORI_KBN", SqlDbType.Int, 1);
                dba.SetParam("BUI_CD_KBN", SqlDbType.Int, null);

                //プロシージャ実行
                udtShiageListKikakuInfList = dba.ExecProcedure<UdtShiageListKikakuInf>();

                // An error here returns before the destination is touched, even though the first
                // list has already been read.
                if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.ERROR);
                    returnResponse();
                    return;
                }
            }

            // The write goes to the BaseSaki connection, so source and destination may be
            // different instances, users or BukenName values.
            using (var dba = getDataBaseAccess(
                typeof(ProcedureConstant.WriteDockingWorkShiageList).Name,
                wsDockingFromToDBInf.BaseSaki.DBConnection.InstanceName,
                wsDockingFromToDBInf.BaseSaki.DBConnection.UserName,
                wsDockingFromToDBInf.BaseSaki.DBConnection.Password,
                wsDockingFromToDBInf.BaseSaki.BukenName))
            {
                // List2DataTable turns each list into a DataTable, sent as a SqlDbType.Structured
                // table-valued parameter whose name matches the list's element type.
                dba.SetParam("UdtShiageListInf", SqlDbType.Structured, DataObjectUtility.List2DataTable(udtShiageListInfList));
                dba.SetParam("UdtShiageListKikakuInf", SqlDbType.Structured, DataObjectUtility.List2DataTable(udtShiageListKikakuInfList));

                //プロシージャ実行
                dba.ExecProcedure();

                // A write error is reported with the same ERROR status as a read error, so the
                // caller cannot tell which step failed from the status alone.
                if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.ERROR);
                    returnResponse();
                    return;
                }
            }

            // Reached only when both reads and the write avoided the ERROR return value.
            setStatus(ServiceStatusConstant.O010_DOCKING_MENU.SUCCESS);
            returnResponse();
        }

        /// <summary>
        /// Copies ten result sets from the source to the destination in one write call, using the
        /// same read-then-write pattern and error handling as WriteDockingWorkShiageList.
        /// </summary>
        public void WriteDockingWorkShiageHiroi(WsDockingFromToDBInf wsDockingFromToDBInf)
        {
            // One list per read procedure below; each is overwritten by its read, and all ten are
            // passed to the single write at the end.
            IEnumerable<UdtShiageHeyaInf> udtShiageHeyaInfList = new List<UdtShiageHeyaInf>();
            IEnumerable<UdtShiageHiroiInf> udtShiageHiroiInfList = new List<UdtShiageHiroiInf>();
            IEnumerable<UdtShotInf> udtShotInfList = new List<UdtShotInf>();
            IEnumerable<UdtShotZahyoInf> udtShotZahyoInfList = new List<UdtShotZahyoInf>();
            IEnumerable<UdtHeyaKeijoInf> udtHeyaKeijoInfList = new List<UdtHeyaKeijoInf>();
            IEnumerable<UdtShiageTypeLinkInf> udtShiageTypeLinkInfList = new List<UdtShiageTypeLinkInf>();
            IEnumerable<UdtHashiraGataInf> udtHashiraGataInfList = new List<UdtHashiraGataInf>();
            IEnumerable<UdtShotKonkyoInf> udtShotKonkyoInfList = new List<UdtShotKonkyoInf>();
            IEnumerable<UdtMemoryBukenInf> udtMemoryBukenInfList = new List<UdtMemoryBukenInf>();
            IEnumerable<UdtMstAutoEnzanInf> udtMstAutoEnzanInfList = new List<UdtMstAutoEnzanInf>();

            // None of the ten reads in this method sets parameters; each procedure is called with
            // only its name and the source connection details.
            using (var dba = getDataBaseAccess(
                                            typeof(ProcedureConstant.ReadShiageHeyaAllList).Name,
                                            wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                                            wsDockingFromToDBInf.BaseMoto.DBConnection.UserName,
                                            wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                                            wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                //プロシージャ実行
                udtShiageHeyaInfList = dba.ExecProcedure<UdtShiageHeyaInf>();

                // The same check follows every read: on ERROR the method returns at once, the
                // remaining reads are skipped and nothing is written. For example, if the fifth
                // read (ReadHeyaKeijoAllList) returns ERROR, the first four lists are discarded
                // and the write procedure never runs.
                if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.ERROR);
                    returnResponse();
                    return;
                }
            }
            // Each read opens its own data-access object inside a using block, so only one is open
            // at a time and each is disposed before the next is created.
            using (var dba = getDataBaseAccess(
                                            typeof(ProcedureConstant.ReadShiageHiroiAllList).Name,
                                            wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                                            wsDockingFromToDBInf.BaseMoto.DBConnection.UserName,
                                            wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                                            wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                //プロシージャ実行
                udtShiageHiroiInfList = dba.ExecProcedure<UdtShiageHiroiInf>();

                if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.ERROR);
                    returnResponse();
                    return;
                }
            }

            // Reads the shot list; its coordinate list comes from the next procedure.
            using (var dba = getDataBaseAccess(
                                            typeof(ProcedureConstant.ReadShotAllList).Name,
                                            wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                                            wsDockingFromToDBInf.BaseMoto.DBConnection.UserName,
                                            wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                                            wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                //プロシージャ実行
                udtShotInfList = dba.ExecProcedure<UdtShotInf>();

                if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.ERROR);
                    returnResponse();
                    return;
                }
            }
            // The coordinate list is read separately and passed to the write as its own table
            // parameter, UdtShotZahyoInf.
            using (var dba = getDataBaseAccess(
                                            typeof(ProcedureConstant.ReadShotZahyoAllList).Name,
                                            wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                                            wsDockingFromToDBInf.BaseMoto.DBConnection.UserName,
                                            wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                                            wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                //プロシージャ実行
                udtShotZahyoInfList = dba.ExecProcedure<UdtShotZahyoInf>();

                if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.ERROR);
                    returnResponse();
                    return;
                }
            }

            // The reads run in a fixed order, but no list depends on an earlier one here; every
            // list is read in full before any is written.
            using (var dba = getDataBaseAccess(
                                            typeof(ProcedureConstant.ReadHeyaKeijoAllList).Name,
                                            wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                                            wsDockingFromToDBInf.BaseMoto.DBConnection.UserName,
                                            wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                                            wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                //プロシージャ実行
                udtHeyaKeijoInfList = dba.ExecProcedure<UdtHeyaKeijoInf>();

                if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.ERROR);
                    returnResponse();
                    return;
                }
            }

            // The type link list becomes the UdtShiageTypeLinkInf parameter of the write.
            using (var dba = getDataBaseAccess(
                                            typeof(ProcedureConstant.ReadShiageTypeLinkAllList).Name,
                                            wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                                            wsDockingFromToDBInf.BaseMoto.DBConnection.UserName,
                                            wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                                            wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                //プロシージャ実行
                udtShiageTypeLinkInfList = dba.ExecProcedure<UdtShiageTypeLinkInf>();

                if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.ERROR);
                    returnResponse();
                    return;
                }
            }

            // The HashiraGata list becomes the UdtHashiraGataInf parameter of the write.
            using (var dba = getDataBaseAccess(
                                            typeof(ProcedureConstant.ReadHashiraGataAllList).Name,
                                            wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                                            wsDockingFromToDBInf.BaseMoto.DBConnection.UserName,
                                            wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                                            wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                //プロシージャ実行
                udtHashiraGataInfList = dba.ExecProcedure<UdtHashiraGataInf>();

                if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.ERROR);
                    returnResponse();
                    return;
                }
            }
            // The ShotKonkyo list becomes the UdtShotKonkyoInf parameter of the write.
            using (var dba = getDataBaseAccess(
                                            typeof(ProcedureConstant.ReadShotKonkyoAllList).Name,
                                            wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                                            wsDockingFromToDBInf.BaseMoto.DBConnection.UserName,
                                            wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                                            wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                //プロシージャ実行
                udtShotKonkyoInfList = dba.ExecProcedure<UdtShotKonkyoInf>();

                if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.ERROR);
                    returnResponse();
                    return;
                }
            }
            // The procedure read here is ReadMemoryShikiBukenAllList, and its rows are typed as
            // UdtMemoryBukenInf; the write parameter takes the element type's name.
            using (var dba = getDataBaseAccess(
                                            typeof(ProcedureConstant.ReadMemoryShikiBukenAllList).Name,
                                            wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                                            wsDockingFromToDBInf.BaseMoto.DBConnection.UserName,
                                            wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                                            wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                //プロシージャ実行
                udtMemoryBukenInfList = dba.ExecProcedure<UdtMemoryBukenInf>();

                if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.ERROR);
                    returnResponse();
                    return;
                }
            }
            // The last read, ReadAutoEnzanShikiList, fills a list of UdtMstAutoEnzanInf, which
            // becomes the UdtMstAutoEnzanInf write parameter.
            using (var dba = getDataBaseAccess(
                                            typeof(ProcedureConstant.ReadAutoEnzanShikiList).Name,
                                            wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                                            wsDockingFromToDBInf.BaseMoto.DBConnection.UserName,
                                            wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                                            wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                //プロシージャ実行
                udtMstAutoEnzanInfList = dba.ExecProcedure<UdtMstAutoEnzanInf>();

                // An error in this last read still stops the method before the write, so none of
                // the nine lists read earlier are sent.
                if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.ERROR);
                    returnResponse();
                    return;
                }
            }

            // The write procedure receives all ten lists in one call on the BaseSaki connection,
            // after every source read has finished.
            using (var dba = getDataBaseAccess(
                typeof(ProcedureConstant.WriteDockingWorkShiageHiroi).Name,
                wsDockingFromToDBInf.BaseSaki.DBConnection.InstanceName,
                wsDockingFromToDBInf.BaseSaki.DBConnection.UserName,
                wsDockingFromToDBInf.BaseSaki.DBConnection.Password,
                wsDockingFromToDBInf.BaseSaki.BukenName))
            {
                // Each list becomes a DataTable passed as a Structured parameter named after its
                // element type; the order of these SetParam calls differs from the read order only
                // in layout, since the parameters are named.
                dba.SetParam("UdtShiageHeyaInf", SqlDbType.Structured, DataObjectUtility.List2DataTable(udtShiageHeyaInfList));
                dba.SetParam("UdtShiageHiroiInf", SqlDbType.Structured, DataObjectUtility.List2DataTable(udtShiageHiroiInfList));
                dba.SetParam("UdtShotInf", SqlDbType.Structured, DataObjectUtility.List2DataTable(udtShotInfList));
                dba.SetParam("UdtShotZahyoInf", SqlDbType.Structured, DataObjectUtility.List2DataTable(udtShotZahyoInfList));
                dba.SetParam("UdtHeyaKeijoInf", SqlDbType.Structured, DataObjectUtility.List2DataTable(udtHeyaKeijoInfList));
                dba.SetParam("UdtShiageTypeLinkInf", SqlDbType.Structured, DataObjectUtility.List2DataTable(udtShiageTypeLinkInfList));
                dba.SetParam("UdtHashiraGataInf", SqlDbType.Structured, DataObjectUtility.List2DataTable(udtHashiraGataInfList));
                dba.SetParam("UdtShotKonkyoInf", SqlDbType.Structured, DataObjectUtility.List2DataTable(udtShotKonkyoInfList));
                dba.SetParam("UdtMemoryBukenInf", SqlDbType.Structured, DataObjectUtility.List2DataTable(udtMemoryBukenInfList));
                dba.SetParam("UdtMstAutoEnzanInf", SqlDbType.Structured, DataObjectUtility.List2DataTable(udtMstAutoEnzanInfList));
                // The only value taken from the request other than connection details:
                // ShiageListFlg is sent as a Bit parameter alongside the ten tables.
                dba.SetParam("SHIAGE_LIST_FLG_BIT", SqlDbType.Bit, wsDockingFromToDBInf.ShiageListFlg);


                //プロシージャ実行
                dba.ExecProcedure();

                // An error from the write is reported with the same ERROR status used for the
                // reads.
                if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.ERROR);
                    returnResponse();
                    return;
                }
            }

            // Reached only after all ten reads and the write avoided the ERROR return value;
            // returnResponse is called once on every path, after the status is set.
            setStatus(ServiceStatusConstant.O010_DOCKING_MENU.SUCCESS);
            returnResponse();

        }
    }
}
