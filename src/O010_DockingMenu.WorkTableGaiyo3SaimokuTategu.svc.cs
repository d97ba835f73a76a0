/*
 * Copies work-history data for a docking job from a source project database (BaseMoto) to a
 * destination one (BaseSaki), one category per public method of this partial service class. Each
 * method opens a fresh DataBaseAccess per stored procedure, reads rows from the source, and passes
 * them to a write procedure on the destination as structured table-valued parameters. The outcome
 * is reported through setStatus followed by returnResponse. A step whose ReturnValue is ERROR sets
 * FAILURE, sends the response and returns at once, so later steps never run and earlier
 * destination writes are not undone by this code. Only the COM option path changes rows in memory
 * between read and write; the others pass rows through unchanged.
 */
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.DataObject.WebService;
using K_FN_SERVER.Base;
using K_FN_SERVER_LIB.Constant.Procedure;
using SYMETEC_SERVER_LIB.Constant;
using SYMETEC_COMMON_LIB.Utility;
using SYMETEC_SERVER_LIB.DataBase;
using System.Collections.Generic;
using SC = K_FN_COMMON_LIB.Constant.ServiceStatusConstant;

namespace K_FN_SERVER
{
    /// <summary>
    /// O010_DockingMenuから呼び出されるWebルールオブジェクト
    /// </summary>
    public partial class O010_DockingMenu : KFnServiceBase, IO010_DockingMenu
    {
        /// <summary>
        /// 作業履歴引継
        /// 仕上区分設定・COMオプション設定を活用する
        /// </summary>
        /// <param name="wsDockingFromToDBInf">ドッキングFROM/TODB接続情報</param>
        public void WriteDockingWorkShiageKbnSeteiComOptionSet(
            WsDockingFromToDBInf wsDockingFromToDBInf)
        {
            // The empty list is only a starting value; the read below replaces it before any use,
            // and on a failed read the method returns before the list is touched.
            IEnumerable<UdtShiageKbnSeteiInf> udtShiageKbnSeteiInfList = new List<UdtShiageKbnSeteiInf>();


            // The first argument is the simple name of the nested constant type, passed as the
            // procedure identifier; the remaining arguments select the source side through its
            // instance, user, password and project name.
            using (DataBaseAccess dbA = getDataBaseAccess(
                typeof(ProcedureConstant.ReadShiageKbnSetei).Name,
                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.UserName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                // The error check runs after the rows are taken, so a failed read still assigns
                // whatever ExecProcedure returned, but the return below keeps it from reaching the
                // destination.
                udtShiageKbnSeteiInfList = dbA.ExecProcedure<UdtShiageKbnSeteiInf>();
                // エラーの場合
                if (dbA.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    // The return inside the using block still disposes dbA before leaving, and the
                    // FAILURE status is sent right away, so the COM option steps below are
                    // skipped.
                    setStatus(SC.O010_DOCKING_MENU.FAILURE);
                    returnResponse();
                    return;
                }
            }

            // The write targets BaseSaki, the destination side, with the same connection fields
            // used for the source read.
            using (DataBaseAccess dbA = getDataBaseAccess(
                   typeof(ProcedureConstant.WriteDockingWorkShiageKbnSetei).Name,
                   wsDockingFromToDBInf.BaseSaki.DBConnection.InstanceName,
                   wsDockingFromToDBInf.BaseSaki.DBConnection.UserName,
                   wsDockingFromToDBInf.BaseSaki.DBConnection.Password,
                   wsDockingFromToDBInf.BaseSaki.BukenName))
            {

                // The parameter name must match the table-valued parameter of the write procedure;
                // List2DataTable turns the typed rows into the DataTable a Structured parameter
                // carries.
                dbA.SetParam("UdtShiageKbnSeteiInf",
                    System.Data.SqlDbType.Structured,
                    DataObjectUtility.List2DataTable<UdtShiageKbnSeteiInf>(udtShiageKbnSeteiInfList));

                // Nothing is read back from this call; only ReturnValue is checked. If a later
                // step fails, this write has already run and is left in place.
                dbA.ExecProcedure();
                // エラーの場合
                if (dbA.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    setStatus(SC.O010_DOCKING_MENU.FAILURE);
                    returnResponse();
                    return;
                }
            }


            // Two separate lists are kept because the source and destination masters are read from
            // different databases and then merged into the destination rows.
            IEnumerable<UdtMstComOptionInf> comMasterMotoList = new List<UdtMstComOptionInf>();
            IEnumerable<UdtMstComOptionInf> comMasterSakiList = new List<UdtMstComOptionInf>();


            // Source-side COM option master; a failure here ends the method after the
            // finish-setting write has already completed.
            using (DataBaseAccess dbA = getDataBaseAccess(
                typeof(ProcedureConstant.ReadComOptionList).Name,
                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.UserName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                // COMオプションマスタ取得
                comMasterMotoList = dbA.ExecProcedure<UdtMstComOptionInf>();
                // エラーの場合
                if (dbA.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    setStatus(SC.O010_DOCKING_MENU.FAILURE);
                    returnResponse();
                    return;
                }
            }
            // The destination master is read so that its own rows, with the destination's other
            // columns, are the ones written back below.
            using (DataBaseAccess dbA = getDataBaseAccess(
                   typeof(ProcedureConstant.ReadComOptionList).Name,
                   wsDockingFromToDBInf.BaseSaki.DBConnection.InstanceName,
                   wsDockingFromToDBInf.BaseSaki.DBConnection.UserName,
                   wsDockingFromToDBInf.BaseSaki.DBConnection.Password,
                   wsDockingFromToDBInf.BaseSaki.BukenName))
            {
                // COMオプションマスタ取得
                comMasterSakiList = dbA.ExecProcedure<UdtMstComOptionInf>();
                // エラーの場合
                if (dbA.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    setStatus(SC.O010_DOCKING_MENU.FAILURE);
                    returnResponse();
                    return;
                }
            }

            // Each destination row receives the six finish-related columns from the source rows;
            // all its other columns keep their destination values.
            foreach (UdtMstComOptionInf comMasterSaki in comMasterSakiList)
            {
                // The inner loop overwrites the same six columns on every pass, so each
                // destination row ends with the values of the last source row enumerated. For
                // example, with source rows A then B, every destination row gets B's values. With
                // no source rows, the destination rows keep their own values.
                foreach (UdtMstComOptionInf comMasterMoto in comMasterMotoList)
                {
                    comMasterSaki.COM_NAIBU_SHIAGE_SHUKEI_KBN = comMasterMoto.COM_NAIBU_SHIAGE_SHUKEI_KBN;
                    comMasterSaki.COM_GAIBU_SHIAGE_SHUKEI_KBN = comMasterMoto.COM_GAIBU_SHIAGE_SHUKEI_KBN;
                    comMasterSaki.COM_ZATSU_SHIAGE_SHUKEI_KBN = comMasterMoto.COM_ZATSU_SHIAGE_SHUKEI_KBN;

                    // The default finish values for the three categories are copied in the same
                    // way and end with the last source row's values.
                    comMasterSaki.COM_SHIAGE_DEF_NAIBU = comMasterMoto.COM_SHIAGE_DEF_NAIBU;
                    comMasterSaki.COM_SHIAGE_DEF_GAIBU = comMasterMoto.COM_SHIAGE_DEF_GAIBU;
                    comMasterSaki.COM_SHIAGE_DEF_ZATSU = comMasterMoto.COM_SHIAGE_DEF_ZATSU;
                }
            }

            // Writes the merged destination rows back to the destination database with the COM
            // option write procedure.
            using (DataBaseAccess dbA = getDataBaseAccess(
            typeof(ProcedureConstant.WriteDockingWorkComOption).Name,
            wsDockingFromToDBInf.BaseSaki.DBConnection.InstanceName,
            wsDockingFromToDBInf.BaseSaki.DBConnection.UserName,
            wsDockingFromToDBInf.BaseSaki.DBConnection.Password,
            wsDockingFromToDBInf.BaseSaki.BukenName))
            {
                // comMasterSakiList is converted here, after the loop above, so the copied columns
                // go into the table-valued parameter.
                dbA.SetParam("UdtMstComOptionInf",
                    System.Data.SqlDbType.Structured,
                    DataObjectUtility.List2DataTable<UdtMstComOptionInf>(comMasterSakiList));

                dbA.ExecProcedure();
                // エラーの場合
                if (dbA.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    setStatus(SC.O010_DOCKING_MENU.FAILURE);
                    returnResponse();
                    return;
                }
            }
            // SUCCESS is reached only if all six procedure calls returned without ERROR.
            setStatus(SC.O010_DOCKING_MENU.SUCCESS);
            returnResponse();
        }

        /// <summary>
        /// 作業履歴引継
        /// 概要集計３科目を活用する
        /// </summary>
        /// <param name="wsDockingFromToDBInf">ドッキングFROM/TODB接続情報</param>
        public void WriteDockingWorkGaiyo3Kamoku(
            WsDockingFromToDBInf wsDockingFromToDBInf)
        {

            // Overview-category rows are read from the source and written to the destination
            // unchanged, in two calls.
            IEnumerable<UdtGaiyo3KamokuInf> udtGaiyo3KamokuInfList = new List<UdtGaiyo3KamokuInf>();
            using (DataBaseAccess dbA = getDataBaseAccess(
                typeof(ProcedureConstant.ReadGaiyo3Kamoku).Name,
                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.UserName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                // ドッキング作業履歴概要科目取得
                udtGaiyo3KamokuInfList = dbA.ExecProcedure<UdtGaiyo3KamokuInf>();
                // エラーの場合
                if (dbA.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    setStatus(SC.O010_DOCKING_MENU.FAILURE);
                    returnResponse();
                    return;
                }
            }

            // The destination write runs only after the source read succeeded; an empty read
            // result is still passed on as an empty table.
            using (DataBaseAccess dbA = getDataBaseAccess(
                   typeof(ProcedureConstant.WriteDockingWorkGaiyo3Kamoku).Name,
                   wsDockingFromToDBInf.BaseSaki.DBConnection.InstanceName,
                   wsDockingFromToDBInf.BaseSaki.DBConnection.UserName,
                   wsDockingFromToDBInf.BaseSaki.DBConnection.Password,
                   wsDockingFromToDBInf.BaseSaki.BukenName))
            {

                // The parameter name and the row type passed to List2DataTable must stay matched
                // to the write procedure's table type.
                dbA.SetParam("UdtGaiyo3KamokuInf",
                    System.Data.SqlDbType.Structured,
                    DataObjectUtility.List2DataTable<UdtGaiyo3KamokuInf>(udtGaiyo3KamokuInfList));

                dbA.ExecProcedure();
                // エラーの場合
                if (dbA.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    setStatus(SC.O010_DOCKING_MENU.FAILURE);
                    returnResponse();
                    return;
                }
            }
            // Status and response are sent once, on the success path; every failure path sends its
            // own response before returning.
            setStatus(SC.O010_DOCKING_MENU.SUCCESS);
            returnResponse();
        }

        /// <summary>
        /// 作業履歴引継
        /// 概要集計３区分を活用する
        /// </summary>
        /// <param name="wsDockingFromToDBInf">ドッキングFROM/TODB接続情報</param>
        public void WriteDockingWorkGaiyo3Type(
            WsDockingFromToDBInf wsDockingFromToDBInf)
        {

            // Same read-then-write pattern as the overview-category copy, using the overview-type
            // procedures and row type.
            IEnumerable<UdtGaiyo3TypeInf> udtGaiyo3TypeInfList = new List<UdtGaiyo3TypeInf>();
            using (DataBaseAccess dbA = getDataBaseAccess(
                typeof(ProcedureConstant.ReadGaiyo3Type).Name,
                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.UserName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                // ドッキング作業履歴概要区分取得
                udtGaiyo3TypeInfList = dbA.ExecProcedure<UdtGaiyo3TypeInf>();
                // エラーの場合
                if (dbA.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    setStatus(SC.O010_DOCKING_MENU.FAILURE);
                    returnResponse();
                    return;
                }
            }

            // Writes the source rows to the destination through the overview-type write procedure,
            // with no changes in between.
            using (DataBaseAccess dbA = getDataBaseAccess(
                   typeof(ProcedureConstant.WriteDockingWorkGaiyo3Type).Name,
                   wsDockingFromToDBInf.BaseSaki.DBConnection.InstanceName,
                   wsDockingFromToDBInf.BaseSaki.DBConnection.UserName,
                   wsDockingFromToDBInf.BaseSaki.DBConnection.Password,
                   wsDockingFromToDBInf.BaseSaki.BukenName))
            {

                // The rows read from the source are converted to a DataTable and passed as the
                // single structured parameter.
                dbA.SetParam("UdtGaiyo3TypeInf",
                    System.Data.SqlDbType.Structured,
                    DataObjectUtility.List2DataTable<UdtGaiyo3TypeInf>(udtGaiyo3TypeInfList));

                dbA.ExecProcedure();
                // エラーの場合
                if (dbA.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    setStatus(SC.O010_DOCKING_MENU.FAILURE);
                    returnResponse();
                    return;
                }
            }
            // SUCCESS here means both the source read and the destination write returned without
            // ERROR.
            setStatus(SC.O010_DOCKING_MENU.SUCCESS);
            returnResponse();
        }

        /// <summary>
        /// 作業履歴引継
        /// 細目を活用する
        /// </summary>
        /// <param name="wsDockingSaimokuInf">ドッキング細目情報</param>
        public void WriteDockingWorkSaimoku(WsDockingSaimokuInf wsDockingSaimokuInf)
        {
            // Unlike the other methods, this one takes WsDockingSaimokuInf, which carries three
            // selection flags besides the two connection sides.
            IEnumerable<UdtSaimokuInf> udtSaimokuInfList = new List<UdtSaimokuInf>();

            // The read procedure receives the three flags below, so which item rows are copied
            // depends on the caller's choice of targets.
            using (DataBaseAccess dbA = getDataBaseAccess(
                typeof(ProcedureConstant.ReadSaimokuAllList).Name,
                wsDockingSaimokuInf.BaseMoto.DBConnection.InstanceName,
                wsDockingSaimokuInf.BaseMoto.DBConnection.UserName,
                wsDockingSaimokuInf.BaseMoto.DBConnection.Password,
                wsDockingSaimokuInf.BaseMoto.BukenName))
            {
                // Each flag is sent as a SQL bit taken straight from the request; the three
                // SetParam calls must precede ExecProcedure so the procedure sees them.
                dbA.SetParam("TATEGU_HIROI_TAISHO_FLG",
                             System.Data.SqlDbType.Bit,
                             wsDockingSaimokuInf.TateguHiroiFlg);

                dbA.SetParam("SHIAGE_LIST_TAISHO_FLG",
                             System.Data.SqlDbType.Bit,
                             wsDockingSaimokuInf.ShiageListFlg);

                dbA.SetParam("MOKUZAI_HIROI_TAISHO_FLG",
                             System.Data.SqlDbType.Bit,
                             wsDockingSaimokuInf.MokuzaiHiroiFlg);

                // The flagged read result is the full set written to the destination; no further
                // filtering happens in this method.
                udtSaimokuInfList = dbA.ExecProcedure<UdtSaimokuInf>();
                // エラーの場合
                if (dbA.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    setStatus(SC.O010_DOCKING_MENU.FAILURE);
                    returnResponse();
                    return;
                }
            }

            // Destination-side write of the filtered item rows.
            using (DataBaseAccess dbA = getDataBaseAccess(
                   typeof(ProcedureConstant.WriteDockingWorkSaimoku).Name,
                   wsDockingSaimokuInf.BaseSaki.DBConnection.InstanceName,
                   wsDockingSaimokuInf.BaseSaki.DBConnection.UserName,
                   wsDockingSaimokuInf.BaseSaki.DBConnection.Password,
                   wsDockingSaimokuInf.BaseSaki.BukenName))
            {

                // Passes the rows returned by the flagged read as the UdtSaimokuInf table-valued
                // parameter.
                dbA.SetParam("UdtSaimokuInf",
                    System.Data.SqlDbType.Structured,
                    DataObjectUtility.List2DataTable<UdtSaimokuInf>(udtSaimokuInfList));

                dbA.ExecProcedure();
                // エラーの場合
                if (dbA.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    setStatus(SC.O010_DOCKING_MENU.FAILURE);
                    returnResponse();
                    return;
                }
            }
            // Reached only when the filtered read and the destination write both succeeded.
            setStatus(SC.O010_DOCKING_MENU.SUCCESS);
            returnResponse();
        }

        /// <summary>
        /// 作業履歴引継
        /// 建具拾いの情報を活用する
        /// </summary>
        /// <param name="wsDockingFromToDBInf">ドッキングFROM/TODB接続情報</param>
        public void WriteDockingWorkTateguHiroi(
            WsDockingFromToDBInf wsDockingFromToDBInf)
        {
            // Four row sets are gathered before anything is written, so the single write below
            // receives all of them together.
            IEnumerable<UdtTateguHontaiInf> udtTateguHontaiInfList = new List<UdtTateguHontaiInf>();
            IEnumerable<UdtTateguHontaiKikakuInf> udtTateguHontaiKikakuInfList = new List<UdtTateguHontaiKikakuInf>();
            IEnumerable<UdtTateguMawariInf> udtUdtTateguMawariInfList = new List<UdtTateguMawariInf>();
            IEnumerable<UdtTateguMawariKikakuInf> udtTateguMawariKikakuInfList = new List<UdtTateguMawariKikakuInf>();

            // The four source reads run in this order: body spec, surround spec, body, then
            // surround. The first one that fails stops the method before the destination is
            // touched.
            using (DataBaseAccess dbA = getDataBaseAccess(
                typeof(ProcedureConstant.ReadTateguHontaiKikakuList).Name,
                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.UserName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                udtTateguHontaiKikakuInfList = dbA.ExecProcedure<UdtTateguHontaiKikakuInf>();
                // エラーの場合
                if (dbA.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    setStatus(SC.O010_DOCKING_MENU.FAILURE);
                    returnResponse();
                    return;
                }
            }

            using (DataBaseAccess dbA = getDataBaseAccess(
                typeof(ProcedureConstant.ReadTateguMawariKikakuAllList).Name,
                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.UserName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                wsDockingFromToDBInf.BaseMoto.BukenName))
            {

                udtTateguMawariKikakuInfList = dbA.ExecProcedure<UdtTateguMawariKikakuInf>();
                // エラーの場合
                if (dbA.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    setStatus(SC.O010_DOCKING_MENU.FAILURE);
                    returnResponse();
                    return;
                }
            }

            // The body list read comes after both spec reads; its position only affects which
            // failure is hit first.
            using (DataBaseAccess dbA = getDataBaseAccess(
                typeof(ProcedureConstant.ReadTateguHontaiList).Name,
                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.UserName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                // 建具本体一覧取得
                udtTateguHontaiInfList = dbA.ExecProcedure<UdtTateguHontaiInf>();
                // エラーの場合
                if (dbA.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    setStatus(SC.O010_DOCKING_MENU.FAILURE);
                    returnResponse();
                    return;
                }
            }
            using (DataBaseAccess dbA = getDataBaseAccess(
                typeof(ProcedureConstant.ReadTateguMawariAllList).Name,
                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.UserName,
                wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                udtUdtTateguMawariInfList = dbA.ExecProcedure<UdtTateguMawariInf>();
                // エラーの場合
                if (dbA.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    setStatus(SC.O010_DOCKING_MENU.FAILURE);
                    returnResponse();
                    return;
                }
            }

            // One write procedure on the destination receives all four sets at once as separate
            // structured parameters.
            using (DataBaseAccess dbA = getDataBaseAccess(
                   typeof(ProcedureConstant.WriteDockingWorkTateguHiroi).Name,
                   wsDockingFromToDBInf.BaseSaki.DBConnection.InstanceName,
                   wsDockingFromToDBInf.BaseSaki.DBConnection.UserName,
                   wsDockingFromToDBInf.BaseSaki.DBConnection.Password,
                   wsDockingFromToDBInf.BaseSaki.BukenName))
            {

                // Each SetParam name must match the corresponding table-valued parameter of the
                // write procedure, and each DataTable is built from the row type of its own list.
                dbA.SetParam("UdtTateguHontaiInf",
                    System.Data.SqlDbType.Structured,
                    DataObjectUtility.List2DataTable<UdtTateguHontaiInf>(udtTateguHontaiInfList));

                dbA.SetParam("UdtTateguHontaiKikakuInf",
                    System.Data.SqlDbType.Structured,
                    DataObjectUtility.List2DataTable<UdtTateguHontaiKikakuInf>(udtTateguHontaiKikakuInfList));

                dbA.SetParam("UdtTateguMawariInf",
                    System.Data.SqlDbType.Structured,
                    DataObjectUtility.List2DataTable<UdtTateguMawariInf>(udtUdtTateguMawariInfList));

                dbA.SetParam("UdtTateguMawariKikakuInf",
                    System.Data.SqlDbType.Structured,
                    DataObjectUtility.List2DataTable<UdtTateguMawariKikakuInf>(udtTateguMawariKikakuInfList));


                // The write runs through the generic ExecProcedure overload, with its result
                // assigned to the surround list; the success decision still rests only on
                // ReturnValue.
                udtUdtTateguMawariInfList = dbA.ExecProcedure<UdtTateguMawariInf>();
                // エラーの場合
                if (dbA.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    setStatus(SC.O010_DOCKING_MENU.FAILURE);
                    returnResponse();
                    return;
                }
            }
            // SUCCESS is sent only after all four reads and the combined write finished without
            // ERROR.
            setStatus(SC.O010_DOCKING_MENU.SUCCESS);
            returnResponse();
        }
    }
}
