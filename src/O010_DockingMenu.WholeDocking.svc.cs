/*
 * Copies selected groups of docking data into the destination property database by calling one
 * stored procedure per group, in a fixed order. WriteDockingWork checks each boolean flag on the
 * request object. For each flag that is set, it opens a database access object with the BaseSaki
 * connection details, binds the request's lists as structured table parameters, runs the procedure
 * and checks its return value. The first section whose procedure reports ERROR sets DOCKING_NG,
 * sends the response and leaves the method, so later sections never run. DOCKING_OK is set only
 * when every enabled section passes. The finishing-category section also reads back and rewrites
 * the common options when the common-option flag is off.
 */
using System.Data;
using SYMETEC_COMMON_LIB.Utility;
using SYMETEC_SERVER_LIB.Constant;
using K_FN_COMMON_LIB.Constant;
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.DataObject.WebService;
using K_FN_SERVER.Base;
using K_FN_SERVER_LIB.Constant.Procedure;

namespace K_FN_SERVER
{
    public partial class O010_DockingMenu : KFnServiceBase, IO010_DockingMenu
    {

        /// <summary>
        /// Each section has its own flag, so when every flag is false no database call is made and
        /// the method goes straight to DOCKING_OK. Sections run top to bottom, and each one opens
        /// and disposes its own access object. This method does nothing to undo earlier sections
        /// when a later one fails. The only request fields reassigned here are ws.comInfSaki and
        /// ws.mawariInf.
        /// </summary>
        public void WriteDockingWork(WsShiageDockingData ws)
        {
            #region コード管理
            // ドッキングフラグがTRUEだったら最初に処理
            if (ws.checkCommon)
            {

                // The procedure name is the simple name of the nested constant type, taken from
                // Type.Name, so renaming that type changes which procedure is called. Every
                // connection in this method uses the BaseSaki instance, user, password and
                // property name; none uses BaseMoto.
                using (var dba = getDataBaseAccess(typeof(ProcedureConstant.WriteDockingWorkComOption).Name,
                    ws.baseMotoSaki.BaseSaki.DBConnection.InstanceName,
                    ws.baseMotoSaki.BaseSaki.DBConnection.UserName,
                    ws.baseMotoSaki.BaseSaki.DBConnection.Password,
                    ws.baseMotoSaki.BaseSaki.BukenName))
                {

                    // List2DataTable turns the list into a DataTable so that the whole list goes
                    // as one structured, table-valued parameter under the given parameter name.
                    dba.SetParam("UdtMstComOptionInf", SqlDbType.Structured,
                        DataObjectUtility.List2DataTable(ws.comInf));

                    // Any rows the procedure returns are ignored here; only ReturnValue is
                    // examined afterwards.
                    dba.ExecProcedure();

                    // Only the ERROR value counts as failure. Any other return value is treated as
                    // success, and control moves on to the next flagged section.
                    if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                    {
                        // Every failure branch in this method ends with the same three steps:
                        // record DOCKING_NG, send the response and return. Returning from inside
                        // the using block still disposes the access object.
                        setStatus(ServiceStatusConstant.O010_DOCKING_MENU.DOCKING_NG);
                        returnResponse();
                        return;
                    }

                }
            }
            #endregion

            #region 概算条件
            // ドッキングフラグがTRUEだったら処理
            if (ws.checkCalcCondision)
            {

                // The calculation-condition section sends five lists in one call. A single
                // ReturnValue covers all five, and the lists have no separate flags of their own.
                using (var dba = getDataBaseAccess(typeof(ProcedureConstant.WriteDockingWorkCalcOption).Name,
                    ws.baseMotoSaki.BaseSaki.DBConnection.InstanceName,
                    ws.baseMotoSaki.BaseSaki.DBConnection.UserName,
                    ws.baseMotoSaki.BaseSaki.DBConnection.Password,
                    ws.baseMotoSaki.BaseSaki.BukenName))
                {

                    // The lists are bound in this order before the call. The order of SetParam
                    // calls does not matter here, since each parameter is identified by its name.
                    dba.SetParam("UdtMstCalcOptionInf", SqlDbType.Structured,
                        DataObjectUtility.List2DataTable(ws.calcInf));
                    dba.SetParam("UdtMstMinusBuiInf", SqlDbType.Structured,
                        DataObjectUtility.List2DataTable(ws.minusInf));
                    dba.SetParam("UdtMstAutoBuiInf", SqlDbType.Structured,
                        DataObjectUtility.List2DataTable(ws.autoInf));
                    dba.SetParam("UdtMstDaiShoBuiInf", SqlDbType.Structured,
                        DataObjectUtility.List2DataTable(ws.daishoInf));
                    dba.SetParam("UdtMstShotBuiInf", SqlDbType.Structured,
                        DataObjectUtility.List2DataTable(ws.shotBuiInf));

                    dba.ExecProcedure();

                    if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                    {
                        setStatus(ServiceStatusConstant.O010_DOCKING_MENU.DOCKING_NG);
                        returnResponse();
                        return;
                    }

                }
            }
            #endregion

            #region コンパス取込
            // ドッキングフラグがTRUEだったら処理
            if (ws.checkCompass)
            {

                // The compass import section writes compassInf as a single table parameter to its
                // own procedure.
                using (var dba = getDataBaseAccess(typeof(ProcedureConstant.WriteDockingWorkCompassOption).Name,
                    ws.baseMotoSaki.BaseSaki.DBConnection.InstanceName,
                    ws.baseMotoSaki.BaseSaki.DBConnection.UserName,
                    ws.baseMotoSaki.BaseSaki.DBConnection.Password,
                    ws.baseMotoSaki.BaseSaki.BukenName))
                {

                    dba.SetParam("UdtMstCompassOptionInf", SqlDbType.Structured,
                        DataObjectUtility.List2DataTable(ws.compassInf));

                    dba.ExecProcedure();

                    if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                    {
                        setStatus(ServiceStatusConstant.O010_DOCKING_MENU.DOCKING_NG);
                        returnResponse();
                        return;
                    }

                }

            }
            #endregion

            #region 概要登録
            // checkOutline guards the Gaiyo1 write only. The similarly named checkOutlineType
            // guards the later Gaiyo3Type section.
            if (ws.checkOutline)
            {
                using (var dba = getDataBaseAccess(typeof(ProcedureConstant.WriteDockingWorkGaiyo1).Name,
                    ws.baseMotoSaki.BaseSaki.DBConnection.InstanceName,
                    ws.baseMotoSaki.BaseSaki.DBConnection.UserName,
                    ws.baseMotoSaki.BaseSaki.DBConnection.Password,
                    ws.baseMotoSaki.BaseSaki.BukenName))
                {

                    dba.SetParam("UdtGaiyo1Inf", SqlDbType.Structured,
                        DataObjectUtility.List2DataTable(ws.gaiyo1Inf));

                    dba.ExecProcedure();

                    if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                    {
                        setStatus(ServiceStatusConstant.O010_DOCKING_MENU.DOCKING_NG);
                        returnResponse();
                        return;
                    }

                }

            }
            #endregion

            #region 仕上区分登録
            // When checkShiageKbn is set, the finishing-category settings are written first. If
            // the common-option section at the top did not run, the destination's common options
            // are then refreshed with the source's finishing fields.
            if (ws.checkShiageKbn)
            {
                // shiageKbnInf is written before the common options are read below, so a failure
                // here stops the method before any common-option read or write.
                using (var dba = getDataBaseAccess(typeof(ProcedureConstant.WriteDockingWorkShiageKbnSetei).Name,
                    ws.baseMotoSaki.BaseSaki.DBConnection.InstanceName,
                    ws.baseMotoSaki.BaseSaki.DBConnection.UserName,
                    ws.baseMotoSaki.BaseSaki.DBConnection.Password,
                    ws.baseMotoSaki.BaseSaki.BukenName))
                {

                    dba.SetParam("UdtShiageKbnSeteiInf", SqlDbType.Structured,
                        DataObjectUtility.List2DataTable(ws.shiageKbnInf));

                    dba.ExecProcedure();

                    if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                    {
                        setStatus(ServiceStatusConstant.O010_DOCKING_MENU.DOCKING_NG);
                        returnResponse();
                        return;
                    }

                }

                /*
                    コードなり
                    共通なり
                    設計なり
                 で始まる系統のコードにドッキングフラグがあってもなくても
                 共通オプションを持ってくる必要があるので持って来て書き込む！
                 */
                if (!ws.checkCommon)
                {
                    // No parameters are set before this call, so the rows returned depend only on
                    // the procedure and the BaseSaki connection.
                    using (var dba = getDataBaseAccess(typeof(ProcedureConstant.ReadComOptionList).Name,
                        ws.baseMotoSaki.BaseSaki.DBConnection.InstanceName,
                        ws.baseMotoSaki.BaseSaki.DBConnection.UserName,
                        ws.baseMotoSaki.BaseSaki.DBConnection.Password,
                        ws.baseMotoSaki.BaseSaki.BukenName))
                    {
                        // The result replaces ws.comInfSaki, so any rows the caller placed there
                        // are discarded before the copy below.
                        ws.comInfSaki = dba.ExecProcedure<UdtMstComOptionInf>();

                        // A failed read stops the method before anything is rewritten. The
                        // finishing-category rows written just above are not undone by this
                        // method.
                        if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                        {
                            setStatus(ServiceStatusConstant.O010_DOCKING_MENU.DOCKING_NG);
                            returnResponse();
                            return;
                        }
                    }

                    //仕上区分を置換える
                    foreach (var sakiData in ws.comInfSaki)
                    {
                        // In this nested loop, the inner loop walks every source row for each
                        // destination row and overwrites the same six fields each time, so the
                        // values that remain come from the last row of comInfMoto. For example,
                        // with source rows A then B, every destination row ends up with B's six
                        // values. If comInfMoto is empty, the destination rows keep the values
                        // read above but are still written back.
                        foreach (var motoData in ws.comInfMoto)
                        {
                            // Only the three finishing totals and the three finishing defaults are
                            // copied. Every other common-option field keeps the value read from
                            // the destination.
                            sakiData.COM_NAIBU_SHIAGE_SHUKEI_KBN = motoData.COM_NAIBU_SHIAGE_SHUKEI_KBN;
                            sakiData.COM_GAIBU_SHIAGE_SHUKEI_KBN = motoData.COM_GAIBU_SHIAGE_SHUKEI_KBN;
                            sakiData.COM_ZATSU_SHIAGE_SHUKEI_KBN = motoData.COM_ZATSU_SHIAGE_SHUKEI_KBN;
                            sakiData.COM_SHIAGE_DEF_NAIBU = motoData.COM_SHIAGE_DEF_NAIBU;
                            sakiData.COM_SHIAGE_DEF_GAIBU = motoData.COM_SHIAGE_DEF_GAIBU;
                            sakiData.COM_SHIAGE_DEF_ZATSU = motoData.COM_SHIAGE_DEF_ZATSU;
                        }
                    }

                    // The adjusted list is written back through the same procedure the first
                    // section uses. The destination keeps its own common options except for the
                    // six copied fields.
                    using (var dba = getDataBaseAccess(typeof(ProcedureConstant.WriteDockingWorkComOption).Name,
                     ws.baseMotoSaki.BaseSaki.DBConnection.InstanceName,
                     ws.baseMotoSaki.BaseSaki.DBConnection.UserName,
                     ws.baseMotoSaki.BaseSaki.DBConnection.Password,
                     ws.baseMotoSaki.BaseSaki.BukenName))
                    {
                        dba.SetParam("UdtMstComOptionInf", SqlDbType.Structured,
                         DataObjectUtility.List2DataTable(ws.comInfSaki));

                        dba.ExecProcedure();

                        if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                        {
                            setStatus(ServiceStatusConstant.O010_DOCKING_MENU.DOCKING_NG);
                            returnResponse();
                            return;
                        }

                    }

                }
            }
            #endregion

            #region 概要Ⅰ 集計パターン
            //ドッキングフラグがTRUEだったら処理
            if (ws.checkSyukeiPettern)
            {

                // The aggregation-pattern section writes gaiyo3KamokuInf. It runs after the
                // outline and finishing-category sections whenever those are also flagged.
                using (var dba = getDataBaseAccess(typeof(ProcedureConstant.WriteDockingWorkGaiyo3Kamoku).Name,
                    ws.baseMotoSaki.BaseSaki.DBConnection.InstanceName,
                    ws.baseMotoSaki.BaseSaki.DBConnection.UserName,
                    ws.baseMotoSaki.BaseSaki.DBConnection.Password,
                    ws.baseMotoSaki.BaseSaki.BukenName))
                {

                    dba.SetParam("UdtGaiyo3KamokuInf", SqlDbType.Structured,
                        DataObjectUtility.List2DataTable(ws.gaiyo3KamokuInf));

                    dba.ExecProcedure();

                    if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                    {
                        setStatus(ServiceStatusConstant.O010_DOCKING_MENU.DOCKING_NG);
                        returnResponse();
                        return;
                    }

                }

            }
            #endregion

            #region 概要Ⅰ集計グループ
            //ドッキングフラグがTRUEだったら処理
            if (ws.checkOutlineType)
            {

                // The aggregation-group section writes gaiyo3TypeInf. Because it follows the
                // pattern section, when both flags are on the pattern rows are already written
                // before the group rows are sent.
                using (var dba = getDataBaseAccess(typeof(ProcedureConstant.WriteDockingWorkGaiyo3Type).Name,
                    ws.baseMotoSaki.BaseSaki.DBConnection.InstanceName,
                    ws.baseMotoSaki.BaseSaki.DBConnection.UserName,
                    ws.baseMotoSaki.BaseSaki.DBConnection.Password,
                    ws.baseMotoSaki.BaseSaki.BukenName))
                {

                    dba.SetParam("UdtGaiyo3TypeInf", SqlDbType.Structured,
                        DataObjectUtility.List2DataTable(ws.gaiyo3TypeInf));

                    dba.ExecProcedure();

                    if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                    {
                        setStatus(ServiceStatusConstant.O010_DOCKING_MENU.DOCKING_NG);
                        returnResponse();
                        return;
                    }

                }

            }
            #endregion

            #region 最終
            //ドッキングフラグがTRUEだったら処理
            if (ws.checkSaimoku)
            {

                // The Saimoku section writes saimokuInf as one structured parameter under its own
                // flag.
                using (var dba = getDataBaseAccess(typeof(ProcedureConstant.WriteDockingWorkSaimoku).Name,
                    ws.baseMotoSaki.BaseSaki.DBConnection.InstanceName,
                    ws.baseMotoSaki.BaseSaki.DBConnection.UserName,
                    ws.baseMotoSaki.BaseSaki.DBConnection.Password,
                    ws.baseMotoSaki.BaseSaki.BukenName))
                {

                    dba.SetParam("UdtSaimokuInf", SqlDbType.Structured,
                        DataObjectUtility.List2DataTable(ws.saimokuInf));

                    dba.ExecProcedure();

                    if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                    {
                        setStatus(ServiceStatusConstant.O010_DOCKING_MENU.DOCKING_NG);
                        returnResponse();
                        return;
                    }

                }

            }
            #endregion

            #region 建具部品

            //ドッキングフラグがTRUEだったら処理
            if (ws.checkTateguHiroi)
            {

                using (var dba = getDataBaseAccess(typeof(ProcedureConstant.WriteDockingWorkTateguHiroi).Name,
                    ws.baseMotoSaki.BaseSaki.DBConnection.InstanceName,
                    ws.baseMotoSaki.BaseSaki.DBConnection.UserName,
                    ws.baseMotoSaki.BaseSaki.DBConnection.Password,
                    ws.baseMotoSaki.BaseSaki.BukenName))
                {

                    // tateguHontaiInf, tateguHontaiKikakuInf, mawariInf and mawariKikakuInf all go
                    // to one procedure, and they succeed or fail together under a single
                    // ReturnValue.
                    dba.SetParam("UdtTateguHontaiInf", SqlDbType.Structured,
                        DataObjectUtility.List2DataTable(ws.tateguHontaiInf));
                    dba.SetParam("UdtTateguHontaiKikakuInf", SqlDbType.Structured,
                        DataObjectUtility.List2DataTable(ws.tateguHontaiKikakuInf));
                    dba.SetParam("UdtTateguMawariInf", SqlDbType.Structured,
                        DataObjectUtility.List2DataTable(ws.mawariInf));
                    dba.SetParam("UdtTateguMawariKikakuInf", SqlDbType.Structured,
                        DataObjectUtility.List2DataTable(ws.mawariKikakuInf));

                    // Unlike the other writes, this call reads rows back. The mawariInf table is
                    // built from the old list before the call, and ws.mawariInf is then replaced
                    // on the request object by the returned UdtTateguMawariInf rows. The
                    // replacement happens before the ERROR check, so it takes effect even when the
                    // section then fails.
                    ws.mawariInf = dba.ExecProcedure<UdtTateguMawariInf>();

                    if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                    {
                        setStatus(ServiceStatusConstant.O010_DOCKING_MENU.DOCKING_NG);
                        returnResponse();
                        return;
                    }

                }

            }
            #endregion

            #region 仕上リスト・仕上表

            //ドッキングフラグがTRUEだったら処理
            if (ws.checkShiageList || ws.checkShiageHiroi)
            {

                // This section runs when either checkShiageList or checkShiageHiroi is set.
                // Choosing the internal finishing-table section below therefore always writes
                // shiageListInf and shiageKikakuInf first.
                using (var dba = getDataBaseAccess(typeof(ProcedureConstant.WriteDockingWorkShiageList).Name,
                    ws.baseMotoSaki.BaseSaki.DBConnection.InstanceName,
                    ws.baseMotoSaki.BaseSaki.DBConnection.UserName,
                    ws.baseMotoSaki.BaseSaki.DBConnection.Password,
                    ws.baseMotoSaki.BaseSaki.BukenName))
                {

                    dba.SetParam("UdtShiageListInf", SqlDbType.Structured,
                        DataObjectUtility.List2DataTable(ws.shiageListInf));
                    dba.SetParam("UdtShiageListKikakuInf", SqlDbType.Structured,
                        DataObjectUtility.List2DataTable(ws.shiageKikakuInf));

                    dba.ExecProcedure();

                    if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                    {
                        setStatus(ServiceStatusConstant.O010_DOCKING_MENU.DOCKING_NG);
                        returnResponse();
                        return;
                    }

                }

            }
            #endregion

            #region 内部仕上表
            //ドッキングフラグがTRUEだったら処理
            if (ws.checkShiageHiroi)
            {

                // The internal finishing-table section sends ten structured lists and one bit to
                // one procedure. A single ReturnValue is checked for all of them, so a failure
                // reports DOCKING_NG for the whole group.
                using (var dba = getDataBaseAccess(typeof(ProcedureConstant.WriteDockingWorkShiageHiroi).Name,
                    ws.baseMotoSaki.BaseSaki.DBConnection.InstanceName,
                    ws.baseMotoSaki.BaseSaki.DBConnection.UserName,
                    ws.baseMotoSaki.BaseSaki.DBConnection.Password,
                    ws.baseMotoSaki.BaseSaki.BukenName))
                {

                    dba.SetParam("UdtShiageHeyaInf", SqlDbType.Structured,
                        DataObjectUtility.List2DataTable(ws.shiageHeyaInf));
                    dba.SetParam("UdtShiageHiroiInf", SqlDbType.Structured,
                        DataObjectUtility.List2DataTable(ws.shiageHiroiInf));
                    dba.SetParam("UdtShotInf", SqlDbType.Structured,
                        DataObjectUtility.List2DataTable(ws.shotInf));
                    dba.SetParam("UdtShotZahyoInf", SqlDbType.Structured,
                        DataObjectUtility.List2DataTable(ws.shotZahyoInf));
                    dba.SetParam("UdtHeyaKeijoInf", SqlDbType.Structured,
                        DataObjectUtility.List2DataTable(ws.heyaKeijoInf));
                    dba.SetParam("UdtShiageTypeLinkInf", SqlDbType.Structured,
                        DataObjectUtility.List2DataTable(ws.typeLinkInf));
                    dba.SetParam("UdtHashiraGataInf", SqlDbType.Structured,
                        DataObjectUtility.List2DataTable(ws.hashiraInf));
                    dba.SetParam("UdtShotKonkyoInf", SqlDbType.Structured,
                        DataObjectUtility.List2DataTable(ws.shotKonkyoInf));
                    dba.SetParam("UdtMemoryBukenInf", SqlDbType.Structured,
                        DataObjectUtility.List2DataTable(ws.memoryBukenInf));
                    dba.SetParam("UdtMstAutoEnzanInf", SqlDbType.Structured,
                        DataObjectUtility.List2DataTable(ws.enzanInf));
                    // This bit comes from baseMotoSaki.ShiageListFlg, not from checkShiageList,
                    // and is passed as a SQL bit alongside the tables.
                    dba.SetParam("SHIAGE_LIST_FLG_BIT", SqlDbType.Bit, ws.baseMotoSaki.ShiageListFlg);

                    //登録する
                    dba.ExecProcedure();

                    if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                    {
                        setStatus(ServiceStatusConstant.O010_DOCKING_MENU.DOCKING_NG);
                        returnResponse();
                        return;
                    }

                }

            }
            #endregion

            #region 木材部品

            //ドッキングフラグがTRUEだったら処理
            if (ws.checkMokuzaiHiroi)
            {

                // The wood-parts section uses heyaInf, which is a different list from the
                // shiageHeyaInf sent in the section above, together with the body, paint and spec
                // lists.
                using (var dba = getDataBaseAccess(typeof(ProcedureConstant.WriteDockingWorkMokuzaiHiroi).Name,
                    ws.baseMotoSaki.BaseSaki.DBConnection.InstanceName,
                    ws.baseMotoSaki.BaseSaki.DBConnection.UserName,
                    ws.baseMotoSaki.BaseSaki.DBConnection.Password,
                    ws.baseMotoSaki.BaseSaki.BukenName))
                {

                    dba.SetParam("UdtMokuzaiHeyaInf", SqlDbType.Structured,
                        DataObjectUtility.List2DataTable(ws.heyaInf));
                    dba.SetParam("UdtMokuzaiHontaiInf", SqlDbType.Structured,
                        DataObjectUtility.List2DataTable(ws.mokuzaiHontaiInf));
                    dba.SetParam("UdtMokuzaiTosoInf", SqlDbType.Structured,
                        DataObjectUtility.List2DataTable(ws.tosoInf));
                    dba.SetParam("UdtMokuzaiHontaiKikakuInf", SqlDbType.Structured,
                        DataObjectUtility.List2DataTable(ws.mokuzaiHontaiKikakuInf));
                    dba.SetParam("UdtMokuzaiTosoKikakuInf", SqlDbType.Structured,
                        DataObjectUtility.List2DataTable(ws.tosoKikakuInf));

                    dba.ExecProcedure();

                    if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                    {
                        setStatus(ServiceStatusConstant.O010_DOCKING_MENU.DOCKING_NG);
                        returnResponse();
                        return;
                    }

                }

            }
            #endregion

            #region 仕様表
            //ドッキングフラグがTRUEだったら処理
            if (ws.checkShiageHyou)
            {

                // The specification-table section writes heyaTeikeiInf only, under
                // checkShiageHyou.
                using (var dba = getDataBaseAccess(typeof(ProcedureConstant.WriteDockingWorkShiageHyo).Name,
                    ws.baseMotoSaki.BaseSaki.DBConnection.InstanceName,
                    ws.baseMotoSaki.BaseSaki.DBConnection.UserName,
                    ws.baseMotoSaki.BaseSaki.DBConnection.Password,
                    ws.baseMotoSaki.BaseSaki.BukenName))
                {
                    dba.SetParam("UdtShiageHeyaTeikeiInf", SqlDbType.Structured,
                        DataObjectUtility.List2DataTable(ws.heyaTeikeiInf));

                    dba.ExecProcedure();

                    if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                    {
                        setStatus(ServiceStatusConstant.O010_DOCKING_MENU.DOCKING_NG);
                        returnResponse();
                        return;
                    }

                }

            }
            #endregion

            #region 名称

            //ドッキングフラグがTRUEだったら処理
            if (ws.checkAppendMeishou)
            {

                // The name section sends twelve name and unit master lists in one call. All twelve
                // are bound on every run, whatever their contents.
                using (var dba = getDataBaseAccess(typeof(ProcedureConstant.WriteDockingWorkMeishoTsuika).Name,
                    ws.baseMotoSaki.BaseSaki.DBConnection.InstanceName,
                    ws.baseMotoSaki.BaseSaki.DBConnection.UserName,
                    ws.baseMotoSaki.BaseSaki.DBConnection.Password,
                    ws.baseMotoSaki.BaseSaki.BukenName))
                {

                    dba.SetParam("UdtMstShumokuNmInf", SqlDbType.Structured, DataObjectUtility.List2DataTable(ws.shumokuNmInf));
                    dba.SetParam("UdtMstKamokuNmInf", SqlDbType.Structured, DataObjectUtility.List2DataTable(ws.kamokuNmInf));
                    dba.SetParam("UdtMstBuiNmInf", SqlDbType.Structured, DataObjectUtility.List2DataTable(ws.buiNmInf));
                    dba.SetParam("UdtMstShukeiNmInf", SqlDbType.Structured, DataObjectUtility.List2DataTable(ws.shukeiNmInf));
                    dba.SetParam("UdtMstNaigaiNmInf", SqlDbType.Structured, DataObjectUtility.List2DataTable(ws.naigaiNmInf));
                    dba.SetParam("UdtMstShiageKbnNmInf", SqlDbType.Structured, DataObjectUtility.List2DataTable(ws.shiageKbnNmInf));
                    dba.SetParam("UdtMstHeyaTypeNmInf", SqlDbType.Structured, DataObjectUtility.List2DataTable(ws.heyaTypeNmInf));
                    dba.SetParam("UdtMstHeyaNmInf", SqlDbType.Structured, DataObjectUtility.List2DataTable(ws.heyaNmInf));
                    dba.SetParam("UdtMstBashoNmInf", SqlDbType.Structured, DataObjectUtility.List2DataTable(ws.bashoNmInf));
                    dba.SetParam("UdtMstShiageNmInf", SqlDbType.Structured, DataObjectUtility.List2DataTable(ws.shiageNmInf));
                    dba.SetParam("UdtMstKikakuNmInf", SqlDbType.Structured, DataObjectUtility.List2DataTable(ws.kikakuNmInf));
                    dba.SetParam("UdtMstTaniInf", SqlDbType.Structured, DataObjectUtility.List2DataTable(ws.taniInf));

                    dba.ExecProcedure();

                    if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                    {
                        setStatus(ServiceStatusConstant.O010_DOCKING_MENU.DOCKING_NG);
                        returnResponse();
                        return;
                    }

                }

            }
            #endregion

            // This line is reached only when every enabled section returned something other than
            // ERROR, which includes the case where no flag was set at all.
            setStatus(ServiceStatusConstant.O010_DOCKING_MENU.DOCKING_OK);
            returnResponse();
            return;
        }
    }
}
