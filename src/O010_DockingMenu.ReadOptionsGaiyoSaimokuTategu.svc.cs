/*
 * Reads calculation, compass, overview, finish-category, item and fitting master data from a
 * project database through stored procedures, and returns each result in a WsShiageDockingData
 * response. Each method builds a fresh response and opens one DataBaseAccess per procedure, using
 * the instance, user, password and project name carried in the request's BaseMoto. It runs the
 * procedure, stores the typed result in one response field, and then checks the procedure's return
 * value. Methods with several reads run them strictly in sequence and stop at the first read that
 * does not report success. Every return path calls setStatus with SUCCESS or FAILED before handing
 * the response to returnResponse.
 */
using System.Data;
using SYMETEC_SERVER_LIB.Constant;
using SYMETEC_SERVER_LIB.DataBase;
using K_FN_COMMON_LIB.Constant;
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.DataObject.WebService;
using K_FN_SERVER_LIB.Constant.Procedure;
using K_FN_SERVER.Base;

namespace K_FN_SERVER
{
    /// <summary>
    /// ＤＢアクセスサービス
    /// </summary>
    public partial class O010_DockingMenu : KFnServiceBase, IO010_DockingMenu
    {
        /// <summary>
        /// 計算オプションおよび算出手法取得
        /// </summary>
        /// <param name="wsDockingFromToDBInf"></param>
        /// <returns></returns>
        public WsShiageDockingData ReadDockingCalcOption(WsDockingFromToDBInf wsDockingFromToDBInf)
        {
            // The response object is shared by every read in this method. A later read only runs
            // after every earlier one has reported success, so a failure returns the fields read so
            // far together with FAILED.
            WsShiageDockingData responseData = new WsShiageDockingData();

            // The procedure name is taken from typeof(...).Name, which for a nested type is only
            // its simple name, such as ReadCalcOptionList. Renaming one of these ProcedureConstant
            // types therefore changes which procedure is called.
            using (DataBaseAccess db = base.getDataBaseAccess(
                                typeof(ProcedureConstant.ReadCalcOptionList).Name,
                                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                                wsDockingFromToDBInf.BaseMoto.DBConnection.UserName,
                                wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                                wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                // Parameters are set on this DataBaseAccess before ExecProcedure runs. The
                // processing category is fixed to the finish calculation sheet value from
                // FnCommonConstant, and option category and code are both sent as 0.
                db.SetParam("SHORI_KBN", SqlDbType.Int, FnCommonConstant.CAL_OPTION_SHORI_KBN.SHIAGE_KEISANSHO);        // 処理区分
                db.SetParam("OPT_KBN", SqlDbType.Int, 0);          // オプション区分
                db.SetParam("OPT_CD", SqlDbType.Int, 0);           // オプションコード

                // ストアドプロシジャの実行
                responseData.calcInf = db.ExecProcedure<UdtMstCalcOptionInf>();

                // The method returns FAILED on the first read that does not report success. The later
                // reads in this method then never run, and their fields in the response stay as the
                // constructor left them.
                if (db.ReturnValue != SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.FAILED);
                    // The return expression is evaluated before the using block disposes db.
                    // returnResponse therefore runs while this access object is still undisposed,
                    // and Dispose runs as control leaves the block.
                    return returnResponse(responseData);
                }
            }

            // This read is reached only when the calculation option read returned SUCCESS. The same
            // holds for each following block with respect to all the blocks before it.
            using (DataBaseAccess db = base.getDataBaseAccess(
                                typeof(ProcedureConstant.ReadMainusBuiSeteiList).Name,
                                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                                wsDockingFromToDBInf.BaseMoto.DBConnection.UserName,
                                wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                                wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                // ストアドプロシジャの実行
                responseData.minusInf = db.ExecProcedure<UdtMstMinusBuiInf>();

                // No SetParam call is made for this procedure. It uses a new DataBaseAccess, so
                // the three parameters given to the calculation option procedure are not passed to
                // it.
                if (db.ReturnValue != SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.FAILED);
                    return returnResponse(responseData);
                }
            }

            // This third read fills autoInf. It is reached only after both the calculation option
            // read and the minus part read succeeded.
            using (DataBaseAccess db = base.getDataBaseAccess(
                                typeof(ProcedureConstant.ReadAutoBuiSeteiList).Name,
                                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                                wsDockingFromToDBInf.BaseMoto.DBConnection.UserName,
                                wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                                wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                // ストアドプロシジャの実行
                responseData.autoInf = db.ExecProcedure<UdtMstAutoBuiInf>();

                // ExecProcedure's result is assigned before ReturnValue is checked, so a failing
                // read also leaves its own result in the response. For example, if this third read
                // fails, the response holds calcInf, minusInf and whatever autoInf received, while
                // daishoInf and shotBuiInf stay as the constructor set them.
                if (db.ReturnValue != SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.FAILED);
                    return returnResponse(responseData);
                }
            }

            // This fourth read fills daishoInf from the large/small part definition list. Like the
            // earlier reads in this method, it takes no parameters.
            using (DataBaseAccess db = base.getDataBaseAccess(
                                typeof(ProcedureConstant.ReadDaiShoBuiTeigiList).Name,
                                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                                wsDockingFromToDBInf.BaseMoto.DBConnection.UserName,
                                wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                                wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                // ストアドプロシジャの実行
                responseData.daishoInf = db.ExecProcedure<UdtMstDaiShoBuiInf>();

                if (db.ReturnValue != SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.FAILED);
                    return returnResponse(responseData);
                }
            }

            // This is the fifth and last read of the method. It fills shotBuiInf.
            using (DataBaseAccess db = base.getDataBaseAccess(
                                typeof(ProcedureConstant.ReadShotBuiCodeSeteiList).Name,
                                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                                wsDockingFromToDBInf.BaseMoto.DBConnection.UserName,
                                wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                                wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                // ストアドプロシジャの実行
                responseData.shotBuiInf = db.ExecProcedure<UdtMstShotBuiInf>();

                // The test is inverted compared with the earlier blocks. On success the method
                // returns inside the block, and on any other value control leaves the using block,
                // disposing db, and reaches the FAILED path below.
                if (db.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    // This is the only place in this method that reports SUCCESS, and it is
                    // reached only after all five reads succeeded.
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.SUCCESS);
                    return returnResponse(responseData);
                }
            }

            // This is reached only when the last read returned something other than SUCCESS. The
            // caller still receives the response, carrying whatever the reads placed in it, so it has
            // to check the status rather than the data alone.
            setStatus(ServiceStatusConstant.O010_DOCKING_MENU.FAILED);
            return returnResponse(responseData);
        }

        /// <summary>
        /// コンパスオプション取得
        /// </summary>
        /// <param name="wsDockingFromToDBInf"></param>
        /// <returns></returns>
        public WsShiageDockingData ReadDockingCompassOption(WsDockingFromToDBInf wsDockingFromToDBInf)
        {
            // A single-read method. The response is new for each call, so only compassInf is set
            // by this method, and every other field keeps its constructor value.
            WsShiageDockingData responseData = new WsShiageDockingData();

            // No parameters are set, so the compass option procedure runs with none. The
            // connection details come from the same BaseMoto fields as in every other method here.
            using (DataBaseAccess db = base.getDataBaseAccess(
                                typeof(ProcedureConstant.ReadCompassOptionList).Name,
                                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                                wsDockingFromToDBInf.BaseMoto.DBConnection.UserName,
                                wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                                wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                // ストアドプロシジャの実行
                responseData.compassInf = db.ExecProcedure<UdtMstCompassOptionInf>();

                // A ReturnValue other than SUCCESS skips this branch. The using block ends and db
                // is disposed before FAILED is set below.
                if (db.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.SUCCESS);
                    return returnResponse(responseData);
                }
            }

            // compassInf still holds what ExecProcedure returned, so a FAILED response can carry
            // data. The status, not the field, tells the caller whether the read succeeded.
            setStatus(ServiceStatusConstant.O010_DOCKING_MENU.FAILED);
            return returnResponse(responseData);
        }

        /// <summary>
        /// 概要１ファイル取得
        /// </summary>
        /// <param name="wsDockingFromToDBInf"></param>
        /// <returns></returns>
        public WsShiageDockingData ReadDockingGaiyo1(WsDockingFromToDBInf wsDockingFromToDBInf)
        {
            // Same single-read pattern as the compass option method, here filling only gaiyo1Inf.
            WsShiageDockingData responseData = new WsShiageDockingData();

            using (DataBaseAccess db = base.getDataBaseAccess(
                                typeof(ProcedureConstant.ReadGaiyo1).Name,
                                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                                wsDockingFromToDBInf.BaseMoto.DBConnection.UserName,
                                wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                                wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                // ストアドプロシジャの実行
                responseData.gaiyo1Inf = db.ExecProcedure<UdtGaiyo1Inf>();

                // SUCCESS is reported only for the procedure's success return value. Any other
                // value falls through to FAILED.
                if (db.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.SUCCESS);
                    return returnResponse(responseData);
                }
            }

            setStatus(ServiceStatusConstant.O010_DOCKING_MENU.FAILED);
            return returnResponse(responseData);
        }

        /// <summary>
        /// 仕上区分設定ファイル取得
        /// </summary>
        /// <param name="wsDockingFromToDBInf"></param>
        /// <returns></returns>
        public WsShiageDockingData ReadDockingShiageKbnSetei(WsDockingFromToDBInf wsDockingFromToDBInf)
        {
            // Runs the same finish-category procedure that the combined method below uses as its
            // first read, but fills only shiageKbnInf.
            WsShiageDockingData responseData = new WsShiageDockingData();

            using (DataBaseAccess db = base.getDataBaseAccess(
                                typeof(ProcedureConstant.ReadShiageKbnSetei).Name,
                                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                                wsDockingFromToDBInf.BaseMoto.DBConnection.UserName,
                                wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                                wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                // ストアドプロシジャの実行
                responseData.shiageKbnInf = db.ExecProcedure<UdtShiageKbnSeteiInf>();

                // As in the other single-read methods, the return inside the block runs before db
                // is disposed.
                if (db.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.SUCCESS);
                    return returnResponse(responseData);
                }
            }

            setStatus(ServiceStatusConstant.O010_DOCKING_MENU.FAILED);
            return returnResponse(responseData);
        }

        /// <summary>
        /// 仕上区分設定ファイルとコンオプションファイルセット取得
        /// </summary>
        /// <param name="wsDockingFromToDBInf"></param>
        /// <returns></returns>
        public WsShiageDockingData ReadDockingShiageKbnSeteiComOptionSet(WsDockingFromToDBInf wsDockingFromToDBInf)
        {
            // Two sequential reads share this response. A caller that needs both lists uses this
            // method instead of calling ReadDockingShiageKbnSetei and then a separate common
            // option read.
            WsShiageDockingData responseData = new WsShiageDockingData();

            // This is the same procedure as in ReadDockingShiageKbnSetei. When it fails, the method
            // returns here and the common option list is never read, so comInfMoto is filled only
            // when this first read succeeds.
            using (DataBaseAccess db = base.getDataBaseAccess(
                                typeof(ProcedureConstant.ReadShiageKbnSetei).Name,
                                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                                wsDockingFromToDBInf.BaseMoto.DBConnection.UserName,
                                wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                                wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                // ストアドプロシジャの実行
                responseData.shiageKbnInf = db.ExecProcedure<UdtShiageKbnSeteiInf>();

                // The check is negated so that a failure stops the method before the second
                // procedure is opened.
                if (db.ReturnValue != SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.FAILED);
                    return returnResponse(responseData);
                }
            }

            // This runs only after the finish-category settings read reported success. shiageKbnInf
            // from that read is already in the response.
            using (DataBaseAccess db = base.getDataBaseAccess(
                                typeof(ProcedureConstant.ReadComOptionList).Name,
                                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                                wsDockingFromToDBInf.BaseMoto.DBConnection.UserName,
                                wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                                wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                // ストアドプロシジャの実行
                responseData.comInfMoto = db.ExecProcedure<UdtMstComOptionInf>();

                // SUCCESS here means both reads succeeded, because this line is reached only after
                // the first block passed its check.
                if (db.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.SUCCESS);
                    return returnResponse(responseData);
                }
            }

            // Reached only when the common option read failed. Both shiageKbnInf and comInfMoto are
            // sent back as their reads left them.
            setStatus(ServiceStatusConstant.O010_DOCKING_MENU.FAILED);
            return returnResponse(responseData);
        }

        /// <summary>
        /// 概要３科目ファイル取得
        /// </summary>
        /// <param name="wsDockingFromToDBInf"></param>
        /// <returns></returns>
        public WsShiageDockingData ReadDockingGaiyo3Kamoku(WsDockingFromToDBInf wsDockingFromToDBInf)
        {
            // Single read filling gaiyo3KamokuInf. It takes no procedure parameters.
            WsShiageDockingData responseData = new WsShiageDockingData();

            using (DataBaseAccess db = base.getDataBaseAccess(
                                typeof(ProcedureConstant.ReadGaiyo3Kamoku).Name,
                                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                                wsDockingFromToDBInf.BaseMoto.DBConnection.UserName,
                                wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                                wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                // ストアドプロシジャの実行
                responseData.gaiyo3KamokuInf = db.ExecProcedure<UdtGaiyo3KamokuInf>();

                // Only the procedure's SUCCESS value leads to a SUCCESS status. Any other return
                // value reaches the FAILED path after the block.
                if (db.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.SUCCESS);
                    return returnResponse(responseData);
                }
            }
            // gaiyo3KamokuInf is returned as ExecProcedure left it, together with the FAILED
            // status.
            setStatus(ServiceStatusConstant.O010_DOCKING_MENU.FAILED);
            return returnResponse(responseData);
        }

        /// <summary>
        /// 概要３種別ファイル取得
        /// </summary>
        /// <param name="wsDockingFromToDBInf"></param>
        /// <returns></returns>
        public WsShiageDockingData ReadDockingGaiyo3Type(WsDockingFromToDBInf wsDockingFromToDBInf)
        {
            // Single read filling gaiyo3TypeInf, following the same open, run, check and return
            // sequence as the other single-read methods.
            WsShiageDockingData responseData = new WsShiageDockingData();

            using (DataBaseAccess db = base.getDataBaseAccess(
                                typeof(ProcedureConstant.ReadGaiyo3Type).Name,
                                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                                wsDockingFromToDBInf.BaseMoto.DBConnection.UserName,
                                wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                                wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                // ストアドプロシジャの実行
                responseData.gaiyo3TypeInf = db.ExecProcedure<UdtGaiyo3TypeInf>();

                // An inverted success check, as in the other single-read methods. Failure falls
                // out of the using block.
                if (db.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.SUCCESS);
                    return returnResponse(responseData);
                }
            }

            setStatus(ServiceStatusConstant.O010_DOCKING_MENU.FAILED);
            return returnResponse(responseData);
        }

        /// <summary>
        /// 細目ファイル取得
        /// </summary>
        /// <param name="wsDockingSaimokuInf"></param>
        /// <returns></returns>
        public WsShiageDockingData ReadDockingSaimoku(WsDockingSaimokuInf wsDockingSaimokuInf)
        {
            // This method alone takes a WsDockingSaimokuInf. It still reads the connection details
            // and project name from that request's BaseMoto, in the same way as
            // WsDockingFromToDBInf does elsewhere.
            WsShiageDockingData responseData = new WsShiageDockingData();

            using (DataBaseAccess db = base.getDataBaseAccess(
                                typeof(ProcedureConstant.ReadSaimokuAllList).Name,
                                wsDockingSaimokuInf.BaseMoto.DBConnection.InstanceName,
                                wsDockingSaimokuInf.BaseMoto.DBConnection.UserName,
                                wsDockingSaimokuInf.BaseMoto.DBConnection.Password,
                                wsDockingSaimokuInf.BaseMoto.BukenName))
            {
                // The three request flags go straight into Bit parameters, with no check or
                // default applied here. All three must be set on db before ExecProcedure runs for
                // the procedure to receive them.
                db.SetParam("TATEGU_HIROI_TAISHO_FLG", SqlDbType.Bit, wsDockingSaimokuInf.TateguHiroiFlg);           // 建具拾い対象フラグ
                db.SetParam("SHIAGE_LIST_TAISHO_FLG", SqlDbType.Bit, wsDockingSaimokuInf.ShiageListFlg);            // 仕上リスト対象フラグ
                db.SetParam("MOKUZAI_HIROI_TAISHO_FLG", SqlDbType.Bit, wsDockingSaimokuInf.MokuzaiHiroiFlg);         // 木材拾い対象フラグ

                // ストアドプロシジャの実行
                responseData.saimokuInf = db.ExecProcedure<UdtSaimokuInf>();

                // saimokuInf has been assigned by this point whether or not the procedure reported
                // success.
                if (db.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.SUCCESS);
                    return returnResponse(responseData);
                }
            }

            // Reached when the item procedure returned anything other than SUCCESS. The response
            // still carries saimokuInf.
            setStatus(ServiceStatusConstant.O010_DOCKING_MENU.FAILED);
            return returnResponse(responseData);
        }

        /// <summary>
        /// 建具拾い本体企画～回り企画ファイル～本体～回り取得
        /// </summary>
        /// <param name="wsDockingFromToDBInf"></param>
        /// <returns></returns>
        public WsShiageDockingData ReadDockingTateguHiroi(WsDockingFromToDBInf wsDockingFromToDBInf)
        {
            // The four reads below run in the order: body spec, surround spec, body, surround.
            // Each runs only if every earlier one reported success.
            WsShiageDockingData responseData = new WsShiageDockingData();

            // The first of four fitting reads. It fills tateguHontaiKikakuInf and takes no
            // parameters.
            using (DataBaseAccess db = base.getDataBaseAccess(
                                typeof(ProcedureConstant.ReadTateguHontaiKikakuList).Name,
                                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                                wsDockingFromToDBInf.BaseMoto.DBConnection.UserName,
                                wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                                wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                // ストアドプロシジャの実行
                responseData.tateguHontaiKikakuInf = db.ExecProcedure<UdtTateguHontaiKikakuInf>();
                // A failure on the body spec read ends the method, so the surround spec, body and
                // surround lists are left unread.
                if (db.ReturnValue != SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.FAILED);
                    return returnResponse(responseData);
                }
            }

            // This "AllList" procedure, like the others in this method, is called without
            // parameters. It fills mawariKikakuInf.
            using (DataBaseAccess db = base.getDataBaseAccess(
                                typeof(ProcedureConstant.ReadTateguMawariKikakuAllList).Name,
                                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                                wsDockingFromToDBInf.BaseMoto.DBConnection.UserName,
                                wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                                wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                // ストアドプロシジャの実行
                responseData.mawariKikakuInf = db.ExecProcedure<UdtTateguMawariKikakuInf>();
                // Reached only after the body spec read succeeded. tateguHontaiKikakuInf from that read
                // stays in the response.
                if (db.ReturnValue != SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.FAILED);
                    return returnResponse(responseData);
                }
            }

            // This third read fills tateguHontaiInf with the fitting body list.
            using (DataBaseAccess db = base.getDataBaseAccess(
                                typeof(ProcedureConstant.ReadTateguHontaiList).Name,
                                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                                wsDockingFromToDBInf.BaseMoto.DBConnection.UserName,
                                wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                                wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                // ストアドプロシジャの実行
                responseData.tateguHontaiInf = db.ExecProcedure<UdtTateguHontaiInf>();
                // This runs only when both spec reads succeeded. Their results remain in the response
                // next to this one.
                if (db.ReturnValue != SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.FAILED);
                    return returnResponse(responseData);
                }
            }

            // The fourth read fills mawariInf. Its success test is inverted, so the success path
            // returns inside the block.
            using (DataBaseAccess db = base.getDataBaseAccess(
                                typeof(ProcedureConstant.ReadTateguMawariAllList).Name,
                                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName,
                                wsDockingFromToDBInf.BaseMoto.DBConnection.UserName,
                                wsDockingFromToDBInf.BaseMoto.DBConnection.Password,
                                wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                // ストアドプロシジャの実行
                responseData.mawariInf = db.ExecProcedure<UdtTateguMawariInf>();
                // This is the last fitting read. When it succeeds, the response carries all four
                // results.
                if (db.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    // SUCCESS is set only on this line in this method, after all four fitting
                    // reads succeeded.
                    setStatus(ServiceStatusConstant.O010_DOCKING_MENU.SUCCESS);
                    return returnResponse(responseData);
                }

            }

            // Reached only when the last fitting read failed. The status is FAILED while the
            // response still holds what each read produced.
            setStatus(ServiceStatusConstant.O010_DOCKING_MENU.FAILED);
            // The FAILED response here contains all four fitting fields, because each of them was
            // assigned before its check.
            return returnResponse(responseData);
        }

    }
}
