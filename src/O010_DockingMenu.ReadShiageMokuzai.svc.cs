/*
 * Reads sets of rows from the source project database named in wsDockingFromToDBInf.BaseMoto by
 * running fixed chains of stored procedures, and gathers each procedure's rows in its own field of
 * a fresh WsShiageDockingData. Each of the four public methods walks its chain in a set order. It
 * takes one DataBaseAccess per procedure from getDataBaseAccess and disposes it when that
 * procedure's using block ends. The first procedure whose ReturnValue is not SUCCESS stops the
 * chain: setStatus records WARNING_END and returnResponse sends back the object as filled so far.
 * NORMAL_END is set only when the last procedure of a chain succeeds, which means all earlier ones
 * did too, and the methods do not call one another, so each response holds only the fields its own
 * chain reached.
 */
#region 個別インポート
using SYMETEC_SERVER_LIB.DataBase;
using K_FN_SERVER_LIB.Constant.Procedure;
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.DataObject.WebService;
using SYMETEC_SERVER_LIB.Constant;
using K_FN_COMMON_LIB.Constant;
#endregion

namespace K_FN_SERVER
{
    /// <summary>
    /// The service reads data from the source project database named in BaseMoto so that it can be
    /// moved to another database. Every method opens a new DataBaseAccess per procedure, with the
    /// same instance, user, password and project name.
    /// </summary>
    public partial class O010_DockingMenu : K_FN_SERVER.Base.KFnServiceBase, IO010_DockingMenu
    {
        /// <summary>
        /// 仕上リスト情報・仕上リスト規格情報取得
        /// </summary>
        /// <param name="wsDockingFromToDBInf"></param>
        /// <returns></returns>
        public WsShiageDockingData ReadDockingShiageList(WsDockingFromToDBInf wsDockingFromToDBInf)
        {
            // Fields that no procedure reaches stay at whatever this constructor leaves them.
            // Callers should not take a WARNING_END response to mean every field is filled.
            WsShiageDockingData wsShiageDockingData = new WsShiageDockingData();

            // The first procedure that does not return SUCCESS ends the call with WARNING_END. The kikaku
            // list below is read only when this one returns SUCCESS, so on failure shiageKikakuInf stays
            // as the new object left it.
            using (DataBaseAccess dataBaseAccess = getDataBaseAccess(typeof(ProcedureConstant.ReadShiageList).Name,
                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName, wsDockingFromToDBInf.BaseMoto.DBConnection.UserName, wsDockingFromToDBInf.BaseMoto.DBConnection.Password, wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                // SHORI_KBN 1 selects the branch that includes the company information, as the
                // trailing comment gives it. This value is repeated for the kikaku procedure and
                // the two should stay matched.
                dataBaseAccess.SetParam("SHORI_KBN", System.Data.SqlDbType.Int, 1); // 処理区分 0:住持会社情報なし / 1:住寺会社情報あり
                // No value is passed here, which the comment reads as all part codes. Giving a
                // value would narrow the result to one part code.
                dataBaseAccess.SetParam("BUI_CD_KBN", System.Data.SqlDbType.Int); // 部位コード区分：すべて
                // The sort flag is sent as the one-character string "1" because the parameter is
                // typed Char rather than Int.
                dataBaseAccess.SetParam("SHIAGE_CD_SORT", System.Data.SqlDbType.Char, "1");
                // ExecProcedure maps the rows to UdtShiageListInf, and the field is assigned
                // before ReturnValue is tested, so a failed run still puts what it returned into
                // the response. An exception from getDataBaseAccess or ExecProcedure is not caught
                // in this method and leaves it before setStatus is reached.
                wsShiageDockingData.shiageListInf = dataBaseAccess.ExecProcedure<UdtShiageListInf>(); // プロシージャ実行
                // プロシージャ実行の正否確認
                if (dataBaseAccess.ReturnValue != SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    //プロシージャ実行結果の設定
                    setStatus<ServiceStatusConstant.O010_DOCKING_MENU>(ServiceStatusConstant.O010_DOCKING_MENU.WARNING_END);
                    // returnResponse is given the data object after setStatus, so the status must
                    // be set before this call for it to apply to the response.
                    return returnResponse(wsShiageDockingData);
                }
            }

            // This block is reached only when the list procedure above returned SUCCESS. Its own SUCCESS
            // result then counts as NORMAL_END, with both lists filled.
            using (DataBaseAccess dataBaseAccess = getDataBaseAccess(typeof(ProcedureConstant.ReadShiageListKikakuList).Name,
                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName, wsDockingFromToDBInf.BaseMoto.DBConnection.UserName, wsDockingFromToDBInf.BaseMoto.DBConnection.Password, wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                // The kikaku procedure receives SHORI_KBN and BUI_CD_KBN with the same values as
                // the list call but gets no SHIAGE_CD_SORT parameter.
                dataBaseAccess.SetParam("SHORI_KBN", System.Data.SqlDbType.Int, 1); // 処理区分 0:住持会社情報なし / 1:住寺会社情報あり
                dataBaseAccess.SetParam("BUI_CD_KBN", System.Data.SqlDbType.Int); // 部位コード区分：すべて

                // As with the list, the kikaku rows are stored even when ReturnValue then turns
                // out not to be SUCCESS, so a WARNING_END response from this point may hold both
                // lists.
                wsShiageDockingData.shiageKikakuInf = dataBaseAccess.ExecProcedure<UdtShiageListKikakuInf>(); // プロシージャ実行
                // プロシージャ実行の正否確認
                if (dataBaseAccess.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    //プロシージャ実行結果の設定
                    setStatus<ServiceStatusConstant.O010_DOCKING_MENU>(ServiceStatusConstant.O010_DOCKING_MENU.NORMAL_END);
                    // This path is the only one giving NORMAL_END, and it is reached only after
                    // both procedures returned SUCCESS in turn. returnResponse runs first, and the
                    // DataBaseAccess is disposed as the return leaves the using block.
                    return returnResponse(wsShiageDockingData);
                }
            }

            //プロシージャ実行結果の設定
            setStatus<ServiceStatusConstant.O010_DOCKING_MENU>(ServiceStatusConstant.O010_DOCKING_MENU.WARNING_END);
            // WARNING_END is set here only when the kikaku procedure did not return SUCCESS. Whatever either
            // call assigned is still returned in the response.
            return returnResponse(wsShiageDockingData);
        }

        /// <summary>
        /// 仕上拾い関連情報取得
        /// </summary>
        /// <param name="wsDockingFromToDBInf"></param>
        /// <returns></returns>
        public WsShiageDockingData ReadDockingShiageHiroi(WsDockingFromToDBInf wsDockingFromToDBInf)
        {
            // The nine procedures below take no parameters, and each result goes to its own field
            // in the order the blocks appear. For example, if ReadShotAllList, the third, fails,
            // shiageHeyaInf and shiageHiroiInf hold their rows and shotInf holds what the failed
            // call returned. The six later fields keep their constructor values, and the status is
            // WARNING_END.
            WsShiageDockingData wsShiageDockingData = new WsShiageDockingData();

            // 仕上部屋情報取得
            using (DataBaseAccess dataBaseAccess = getDataBaseAccess(typeof(ProcedureConstant.ReadShiageHeyaAllList).Name,
                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName, wsDockingFromToDBInf.BaseMoto.DBConnection.UserName, wsDockingFromToDBInf.BaseMoto.DBConnection.Password, wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                // No block feeds its result into a later call, so the order of the blocks only
                // decides which fields are filled when the chain stops early.
                wsShiageDockingData.shiageHeyaInf = dataBaseAccess.ExecProcedure<UdtShiageHeyaInf>(); // プロシージャ実行
                // プロシージャ実行の正否確認
                if (dataBaseAccess.ReturnValue != SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    //プロシージャ実行結果の設定
                    setStatus<ServiceStatusConstant.O010_DOCKING_MENU>(ServiceStatusConstant.O010_DOCKING_MENU.WARNING_END);
                    // Returning from inside the using block still disposes this DataBaseAccess
                    // before control leaves the method, and the later blocks never create theirs.
                    return returnResponse(wsShiageDockingData);
                }
            }

            // 仕上拾い情報取得
            using (DataBaseAccess dataBaseAccess = getDataBaseAccess(typeof(ProcedureConstant.ReadShiageHiroiAllList).Name,
                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName, wsDockingFromToDBInf.BaseMoto.DBConnection.UserName, wsDockingFromToDBInf.BaseMoto.DBConnection.Password, wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                // This field is assigned only after the room procedure succeeded; when that one
                // fails, shiageHiroiInf keeps whatever the constructor gave it.
                wsShiageDockingData.shiageHiroiInf = dataBaseAccess.ExecProcedure<UdtShiageHiroiInf>(); // プロシージャ実行
                // プロシージャ実行の正否確認
                if (dataBaseAccess.ReturnValue != SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    //プロシージャ実行結果の設定
                    setStatus<ServiceStatusConstant.O010_DOCKING_MENU>(ServiceStatusConstant.O010_DOCKING_MENU.WARNING_END);
                    // The same check and early return follow every block except the last, each
                    // giving WARNING_END.
                    return returnResponse(wsShiageDockingData);
                }
            }

            // ショット情報取得
            using (DataBaseAccess dataBaseAccess = getDataBaseAccess(typeof(ProcedureConstant.ReadShotAllList).Name,
                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName, wsDockingFromToDBInf.BaseMoto.DBConnection.UserName, wsDockingFromToDBInf.BaseMoto.DBConnection.Password, wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                // shotInf is the third of nine fields in the chain, so a failure from here on
                // still leaves the first two lists in the response.
                wsShiageDockingData.shotInf = dataBaseAccess.ExecProcedure<UdtShotInf>(); // プロシージャ実行
                // プロシージャ実行の正否確認
                if (dataBaseAccess.ReturnValue != SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    //プロシージャ実行結果の設定
                    setStatus<ServiceStatusConstant.O010_DOCKING_MENU>(ServiceStatusConstant.O010_DOCKING_MENU.WARNING_END);
                    return returnResponse(wsShiageDockingData);
                }
            }

            // ショット座標情報取得
            using (DataBaseAccess dataBaseAccess = getDataBaseAccess(typeof(ProcedureConstant.ReadShotZahyoAllList).Name,
                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName, wsDockingFromToDBInf.BaseMoto.DBConnection.UserName, wsDockingFromToDBInf.BaseMoto.DBConnection.Password, wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                // Shot coordinate rows come from a separate call, made only after the shot rows
                // succeeded, on its own DataBaseAccess.
                wsShiageDockingData.shotZahyoInf = dataBaseAccess.ExecProcedure<UdtShotZahyoInf>(); // プロシージャ実行
                // プロシージャ実行の正否確認
                if (dataBaseAccess.ReturnValue != SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    //プロシージャ実行結果の設定
                    setStatus<ServiceStatusConstant.O010_DOCKING_MENU>(ServiceStatusConstant.O010_DOCKING_MENU.WARNING_END);
                    return returnResponse(wsShiageDockingData);
                }
            }

            // 部屋形状情報取得
            using (DataBaseAccess dataBaseAccess = getDataBaseAccess(typeof(ProcedureConstant.ReadHeyaKeijoAllList).Name,
                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName, wsDockingFromToDBInf.BaseMoto.DBConnection.UserName, wsDockingFromToDBInf.BaseMoto.DBConnection.Password, wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                wsShiageDockingData.heyaKeijoInf = dataBaseAccess.ExecProcedure<UdtHeyaKeijoInf>(); // プロシージャ実行
                // プロシージャ実行の正否確認
                if (dataBaseAccess.ReturnValue != SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    //プロシージャ実行結果の設定
                    setStatus<ServiceStatusConstant.O010_DOCKING_MENU>(ServiceStatusConstant.O010_DOCKING_MENU.WARNING_END);
                    // A failure here at the fifth procedure leaves typeLinkInf, hashiraInf,
                    // shotKonkyoInf, memoryBukenInf and enzanInf unassigned in the response.
                    return returnResponse(wsShiageDockingData);
                }
            }

            // 仕上種類リンク情報取得
            using (DataBaseAccess dataBaseAccess = getDataBaseAccess(typeof(ProcedureConstant.ReadShiageTypeLinkAllList).Name,
                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName, wsDockingFromToDBInf.BaseMoto.DBConnection.UserName, wsDockingFromToDBInf.BaseMoto.DBConnection.Password, wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                wsShiageDockingData.typeLinkInf = dataBaseAccess.ExecProcedure<UdtShiageTypeLinkInf>(); // プロシージャ実行
                // プロシージャ実行の正否確認
                if (dataBaseAccess.ReturnValue != SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    //プロシージャ実行結果の設定
                    setStatus<ServiceStatusConstant.O010_DOCKING_MENU>(ServiceStatusConstant.O010_DOCKING_MENU.WARNING_END);
                    return returnResponse(wsShiageDockingData);
                }
            }

            // 柱型情報取得
            using (DataBaseAccess dataBaseAccess = getDataBaseAccess(typeof(ProcedureConstant.ReadHashiraGataAllList).Name,
                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName, wsDockingFromToDBInf.BaseMoto.DBConnection.UserName, wsDockingFromToDBInf.BaseMoto.DBConnection.Password, wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                wsShiageDockingData.hashiraInf = dataBaseAccess.ExecProcedure<UdtHashiraGataInf>(); // プロシージャ実行
                // プロシージャ実行の正否確認
                if (dataBaseAccess.ReturnValue != SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    //プロシージャ実行結果の設定
                    setStatus<ServiceStatusConstant.O010_DOCKING_MENU>(ServiceStatusConstant.O010_DOCKING_MENU.WARNING_END);
                    return returnResponse(wsShiageDockingData);
                }
            }

            // ショット根拠情報取得
            using (DataBaseAccess dataBaseAccess = getDataBaseAccess(typeof(ProcedureConstant.ReadShotKonkyoAllList).Name,
                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName, wsDockingFromToDBInf.BaseMoto.DBConnection.UserName, wsDockingFromToDBInf.BaseMoto.DBConnection.Password, wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                // shotKonkyoInf is read after the shot and coordinate lists, but no value from
                // them is passed into this call.
                wsShiageDockingData.shotKonkyoInf = dataBaseAccess.ExecProcedure<UdtShotKonkyoInf>(); // プロシージャ実行
                // プロシージャ実行の正否確認
                if (dataBaseAccess.ReturnValue != SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    //プロシージャ実行結果の設定
                    setStatus<ServiceStatusConstant.O010_DOCKING_MENU>(ServiceStatusConstant.O010_DOCKING_MENU.WARNING_END);
                    return returnResponse(wsShiageDockingData);
                }
            }

            // メモリ式物件情報取得
            using (DataBaseAccess dataBaseAccess = getDataBaseAccess(typeof(ProcedureConstant.ReadMemoryShikiBukenAllList).Name,
                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName, wsDockingFromToDBInf.BaseMoto.DBConnection.UserName, wsDockingFromToDBInf.BaseMoto.DBConnection.Password, wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                // memoryBukenInf is the eighth field; a failure here still returns WARNING_END
                // with the seven earlier fields filled.
                wsShiageDockingData.memoryBukenInf = dataBaseAccess.ExecProcedure<UdtMemoryBukenInf>(); // プロシージャ実行
                // プロシージャ実行の正否確認
                if (dataBaseAccess.ReturnValue != SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    //プロシージャ実行結果の設定
                    setStatus<ServiceStatusConstant.O010_DOCKING_MENU>(ServiceStatusConstant.O010_DOCKING_MENU.WARNING_END);
                    return returnResponse(wsShiageDockingData);
                }
            }

            // 自動演算式情報の取得
            using (DataBaseAccess dataBaseAccess = getDataBaseAccess(typeof(ProcedureConstant.ReadAutoEnzanShikiList).Name,
                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName, wsDockingFromToDBInf.BaseMoto.DBConnection.UserName, wsDockingFromToDBInf.BaseMoto.DBConnection.Password, wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                // The last block inverts the test: SUCCESS here is the only way this method ends
                // with NORMAL_END, since every earlier failure has already returned.
                wsShiageDockingData.enzanInf = dataBaseAccess.ExecProcedure<UdtMstAutoEnzanInf>(); // プロシージャ実行
                // プロシージャ実行の正否確認
                if (dataBaseAccess.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    //プロシージャ実行結果の設定
                    setStatus<ServiceStatusConstant.O010_DOCKING_MENU>(ServiceStatusConstant.O010_DOCKING_MENU.NORMAL_END);
                    return returnResponse(wsShiageDockingData);
                }
            }

            //プロシージャ実行結果の設定
            setStatus<ServiceStatusConstant.O010_DOCKING_MENU>(ServiceStatusConstant.O010_DOCKING_MENU.WARNING_END);
            // Reached only when ReadAutoEnzanShikiList did not return SUCCESS. enzanInf still
            // carries what that call returned, and all eight earlier fields are filled.
            return returnResponse(wsShiageDockingData);
        }

        /// <summary>
        /// 木材拾い関連情報取得
        /// </summary>
        /// <param name="wsDockingFromToDBInf"></param>
        /// <returns></returns>
        public WsShiageDockingData ReadDockingMokuzaiHiroi(WsDockingFromToDBInf wsDockingFromToDBInf)
        {
            // Five procedures, none given parameters, fill the timber fields: two kikaku lists
            // first, then rooms, hiroi rows and toso rows. The fields set by the shiage methods
            // are never touched here, so in this response they stay as the constructor set them.
            WsShiageDockingData wsShiageDockingData = new WsShiageDockingData();

            // 木材規格情報取得
            using (DataBaseAccess dataBaseAccess = getDataBaseAccess(typeof(ProcedureConstant.ReadMokuzaiHontaiKikakuAllList).Name,
                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName, wsDockingFromToDBInf.BaseMoto.DBConnection.UserName, wsDockingFromToDBInf.BaseMoto.DBConnection.Password, wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                // mokuzaiHontaiKikakuInf is filled first; if its procedure fails, the response
                // carries only this field's result and WARNING_END.
                wsShiageDockingData.mokuzaiHontaiKikakuInf = dataBaseAccess.ExecProcedure<UdtMokuzaiHontaiKikakuInf>(); // プロシージャ実行
                // プロシージャ実行の正否確認
                if (dataBaseAccess.ReturnValue != SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    //プロシージャ実行結果の設定
                    setStatus<ServiceStatusConstant.O010_DOCKING_MENU>(ServiceStatusConstant.O010_DOCKING_MENU.WARNING_END);
                    // Once this returns, no later timber procedure runs, so tosoKikakuInf and the
                    // rest keep their constructor values.
                    return returnResponse(wsShiageDockingData);
                }
            }
            // 木材塗装規格情報取得
            using (DataBaseAccess dataBaseAccess = getDataBaseAccess(typeof(ProcedureConstant.ReadMokuzaiTosoKikakuAllList).Name,
                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName, wsDockingFromToDBInf.BaseMoto.DBConnection.UserName, wsDockingFromToDBInf.BaseMoto.DBConnection.Password, wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                wsShiageDockingData.tosoKikakuInf = dataBaseAccess.ExecProcedure<UdtMokuzaiTosoKikakuInf>(); // プロシージャ実行
                // プロシージャ実行の正否確認
                if (dataBaseAccess.ReturnValue != SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    //プロシージャ実行結果の設定
                    setStatus<ServiceStatusConstant.O010_DOCKING_MENU>(ServiceStatusConstant.O010_DOCKING_MENU.WARNING_END);
                    return returnResponse(wsShiageDockingData);
                }
            }

            // 部屋情報取得
            using (DataBaseAccess dataBaseAccess = getDataBaseAccess(typeof(ProcedureConstant.ReadMokuzaiHeyaAllList).Name,
                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName, wsDockingFromToDBInf.BaseMoto.DBConnection.UserName, wsDockingFromToDBInf.BaseMoto.DBConnection.Password, wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                // Rooms read here go to heyaInf as UdtMokuzaiHeyaInf rows. This is a separate
                // field from shiageHeyaInf, which ReadDockingShiageHiroi sets.
                wsShiageDockingData.heyaInf = dataBaseAccess.ExecProcedure<UdtMokuzaiHeyaInf>(); // プロシージャ実行
                // プロシージャ実行の正否確認
                if (dataBaseAccess.ReturnValue != SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    //プロシージャ実行結果の設定
                    setStatus<ServiceStatusConstant.O010_DOCKING_MENU>(ServiceStatusConstant.O010_DOCKING_MENU.WARNING_END);
                    return returnResponse(wsShiageDockingData);
                }
            }

            // 木材拾い情報取得
            using (DataBaseAccess dataBaseAccess = getDataBaseAccess(typeof(ProcedureConstant.ReadMokuzaiHiroiAllList).Name,
                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName, wsDockingFromToDBInf.BaseMoto.DBConnection.UserName, wsDockingFromToDBInf.BaseMoto.DBConnection.Password, wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                // Rows from ReadMokuzaiHiroiAllList land in mokuzaiHontaiInf, whose name does not
                // match the procedure's.
                wsShiageDockingData.mokuzaiHontaiInf = dataBaseAccess.ExecProcedure<UdtMokuzaiHontaiInf>(); // プロシージャ実行
                // プロシージャ実行の正否確認
                if (dataBaseAccess.ReturnValue != SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    //プロシージャ実行結果の設定
                    setStatus<ServiceStatusConstant.O010_DOCKING_MENU>(ServiceStatusConstant.O010_DOCKING_MENU.WARNING_END);
                    return returnResponse(wsShiageDockingData);
                }
            }

            // 木材塗装情報取得
            using (DataBaseAccess dataBaseAccess = getDataBaseAccess(typeof(ProcedureConstant.ReadMokuzaiTosoAllList).Name,
                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName, wsDockingFromToDBInf.BaseMoto.DBConnection.UserName, wsDockingFromToDBInf.BaseMoto.DBConnection.Password, wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                // tosoInf is the last read, after its kikaku list in tosoKikakuInf; only its
                // SUCCESS gives NORMAL_END.
                wsShiageDockingData.tosoInf = dataBaseAccess.ExecProcedure<UdtMokuzaiTosoInf>(); // プロシージャ実行
                // プロシージャ実行の正否確認
                if (dataBaseAccess.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    //プロシージャ実行結果の設定
                    setStatus<ServiceStatusConstant.O010_DOCKING_MENU>(ServiceStatusConstant.O010_DOCKING_MENU.NORMAL_END);
                    return returnResponse(wsShiageDockingData);
                }
            }

            //プロシージャ実行結果の設定
            setStatus<ServiceStatusConstant.O010_DOCKING_MENU>(ServiceStatusConstant.O010_DOCKING_MENU.WARNING_END);
            // Reached only when ReadMokuzaiTosoAllList did not return SUCCESS. The four earlier
            // fields are all filled, and tosoInf holds what the failed call returned.
            return returnResponse(wsShiageDockingData);
        }

        /// <summary>
        /// 仕上部屋定型情報取得
        /// </summary>
        /// <param name="wsDockingFromToDBInf"></param>
        /// <returns></returns>
        public WsShiageDockingData ReadDockingShiageHyo(WsDockingFromToDBInf wsDockingFromToDBInf)
        {
            // With one procedure only, its ReturnValue alone picks NORMAL_END or WARNING_END, and
            // heyaTeikeiInf is the only field this response sets.
            WsShiageDockingData wsShiageDockingData = new WsShiageDockingData();

            // 仕上部屋定型情報取得
            using (DataBaseAccess dataBaseAccess = getDataBaseAccess(typeof(ProcedureConstant.ReadShiageHeyaTeikeiAllList).Name,
                wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName, wsDockingFromToDBInf.BaseMoto.DBConnection.UserName, wsDockingFromToDBInf.BaseMoto.DBConnection.Password, wsDockingFromToDBInf.BaseMoto.BukenName))
            {
                // As in the other methods, heyaTeikeiInf is assigned before the check, so both
                // outcomes return it.
                wsShiageDockingData.heyaTeikeiInf = dataBaseAccess.ExecProcedure<UdtShiageHeyaTeikeiInf>(); // プロシージャ実行
                // プロシージャ実行の正否確認
                if (dataBaseAccess.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    //プロシージャ実行結果の設定
                    setStatus<ServiceStatusConstant.O010_DOCKING_MENU>(ServiceStatusConstant.O010_DOCKING_MENU.NORMAL_END);
                    return returnResponse(wsShiageDockingData);
                }
            }
            //プロシージャ実行結果の設定
            setStatus<ServiceStatusConstant.O010_DOCKING_MENU>(ServiceStatusConstant.O010_DOCKING_MENU.WARNING_END);
            // Reached only when ReadShiageHeyaTeikeiAllList did not return SUCCESS.
            return returnResponse(wsShiageDockingData);
        }
    }
}
