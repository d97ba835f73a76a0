/*
 * Reads and writes the per-part tally data of one project through stored procedures and returns a
 * status code with each result. Every database step opens its own DataBaseAccess from the
 * request's connection details and project name, names the procedure after a ProcedureConstant
 * nested type, sets parameters, runs it and then checks ReturnValue. Each method records an
 * outcome with setStatus and calls returnResponse. On a reference-mode server the write methods
 * report SUCCESS without touching the database, while MoveShukeiSuryo skips only its move step.
 * GetBuibetsuData chains three reads into the request object, and MoveShukeiSuryo hands its result
 * to the per-room service class.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using SYMETEC_SERVER_LIB.Constant;
using SYMETEC_SERVER_LIB.DataBase;

using SYMETEC_COMMON_LIB.Utility;

using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.DataObject.WebService;
using K_FN_COMMON_LIB.Constant;
using static K_FN_COMMON_LIB.Constant.ServiceStatusConstant;

using K_FN_SERVER.Base;

using K_FN_SERVER_LIB.Constant.Procedure;

namespace K_FN_SERVER
{
    /// <summary>
    /// 部位別集計クラス
    /// [機能]
    /// ・概要タブ
    /// </summary>
    public class M010_BuibetsuShukei : KFnServiceBase, IM010_BuibetsuShukei
    {
        /// <summary>
        /// 概要タブ内外集計取得処理
        /// </summary>
        /// <param name="ws"></param>
        /// <returns></returns>
        public IEnumerable<UdtNaigaiShiageKbnInf> GetNaigaiShiageList(WsQueryNaigaiShiageList ws)
        {
            // Stays null when the method returns early because the part code cannot be parsed, so
            // the caller then gets null together with FAILED.
            IEnumerable<UdtNaigaiShiageKbnInf> ret = null;

            // The procedure name is the Name of the nested constant type. The connection lives
            // only inside this using block, so parameters, execution and the ReturnValue check all
            // have to happen within it.
            using (DataBaseAccess dba = base.getDataBaseAccess(
                                                            procedureBase: typeof(ProcedureConstant.ReadBuiBetsuNaigaiShiageKbnList).Name,
                                                            instanceName: ws.DBConnection.InstanceName,
                                                            userName: ws.DBConnection.UserName,
                                                            passWord: ws.DBConnection.Password,
                                                            bukenName: ws.BukenName))
            {
                // With no KamokuBetsuShukeiInf, all five filter parameters are sent as database
                // NULL, so the procedure receives no selection at all.
                if (ws.KamokuBetsuShukeiInf == null)
                {
                    // 部位別集計画面からのデータアクセスでは条件指定なし
                    dba.SetParam(paramName: "TYPE_BETSU_FLG", paramType: SqlDbType.Bit, value: null);
                    // Each parameter is set even though its value is null, so the procedure always
                    // receives the same five named parameters on this path.
                    dba.SetParam(paramName: "NAIGAI_KBN", paramType: SqlDbType.Int, value: null);
                    dba.SetParam(paramName: "SHIAGE_KBN", paramType: SqlDbType.Int, value: null);
                    dba.SetParam(paramName: "BUI_CD_KBN", paramType: SqlDbType.Int, value: null);
                    dba.SetParam(paramName: "SHIAGE_CD", paramType: SqlDbType.Char, value: null);
                }
                else
                {
                    // Starts at 0 and keeps that value unless TryParse below succeeds.
                    int buiCd = 0;

                    // SHIAGE_LIST_BUI_CD arrives as a string and has to parse as an int. For
                    // example, "12" gives buiCd 12, while "A1" fails TryParse and leads to the
                    // early return below.
                    if (ws.KamokuBetsuShukeiInf.SHIAGE_LIST_BUI_CD == null)
                    {
                        // 仕上コードが指定されていない場合
                        dba.SetParam(paramName: "BUI_CD_KBN", paramType: SqlDbType.Int, value: null);
                    }
                    else if (!int.TryParse(ws.KamokuBetsuShukeiInf.SHIAGE_LIST_BUI_CD, out buiCd))
                    {
                        // 仕上コードが変換できない場合
                        this.setStatus(M010_GET_NAIGAI_SHIAGE_LIST.FAILED);
                        // Returns before the procedure runs, so ret is still null and the status
                        // is FAILED.
                        return this.returnResponse(value: ret);
                    }

                    // The division values are copied unchanged from KamokuBetsuShukeiInf.
                    // SHIAGE_CD goes as Char, and the part code goes as the parsed int.
                    dba.SetParam(paramName: "TYPE_BETSU_FLG", paramType: SqlDbType.Bit, value: ws.KamokuBetsuShukeiInf.TYPE_BETSU_FLG);
                    dba.SetParam(paramName: "NAIGAI_KBN", paramType: SqlDbType.Int, value: ws.KamokuBetsuShukeiInf.NAIGAI_KBN);
                    dba.SetParam(paramName: "SHIAGE_KBN", paramType: SqlDbType.Int, value: ws.KamokuBetsuShukeiInf.SHIAGE_KBN);
                    dba.SetParam(paramName: "BUI_CD_KBN", paramType: SqlDbType.Int, value: buiCd);
                    dba.SetParam(paramName: "SHIAGE_CD", paramType: SqlDbType.Char, value: ws.KamokuBetsuShukeiInf.SHIAGE_LIST_SHIAGE_CD);
                }

                // ret is assigned before ReturnValue is checked, so whatever ExecProcedure yields
                // is passed back on both outcomes, and only the status tells them apart.
                ret = dba.ExecProcedure<UdtNaigaiShiageKbnInf>();

                // ReturnValue is read after execution, so it reflects the procedure's own return
                // code, not just whether the call completed.
                if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    this.setStatus(M010_GET_NAIGAI_SHIAGE_LIST.SUCCESS);
                }
                else
                {
                    this.setStatus(M010_GET_NAIGAI_SHIAGE_LIST.FAILED);
                }
            }

            // Both the success and the failure path end here with the rows read above.
            return this.returnResponse(value: ret);
        }

        /// <summary>
        /// 部位別集計データ取得処理
        /// </summary>
        /// <param name="ws">WsBuibetsuTateYokoData</param>
        /// <returns></returns>
        public WsBuibetsuTateYokoData GetBuibetsuData(WsBuibetsuTateYokoData ws)
        {
            // This is the first of three reads, each with its own connection, run in this order:
            // the horizontal axis list, then the vertical axis list, then the floor structure. The
            // results are stored on ws itself, which is also the response.
            using (DataBaseAccess dba = base.getDataBaseAccess(
                                                            procedureBase: typeof(ProcedureConstant.ReadBuiBetsuShukeiYokoList).Name,
                                                            instanceName: ws.DBConnection.InstanceName,
                                                            userName: ws.DBConnection.UserName,
                                                            passWord: ws.DBConnection.Password,
                                                            bukenName: ws.BukenName))
            {
                // 横軸リストの取得
                dba.SetParam(paramName: "TYPE_BETSU_FLG", paramType: SqlDbType.Bit, value: ws.TYPE_BETSU_FLG);
                // The horizontal and vertical reads get the same five filter values from ws, so
                // both lists describe the same selection.
                dba.SetParam(paramName: "NAIGAI_KBN", paramType: SqlDbType.Int, value: ws.NAIGAI_KBN);
                dba.SetParam(paramName: "SHIAGE_KBN", paramType: SqlDbType.Int, value: ws.SHIAGE_KBN);
                dba.SetParam(paramName: "BUI_CD_KBN", paramType: SqlDbType.Int, value: ws.BUI_CD_KBN);
                dba.SetParam(paramName: "SHIAGE_CD", paramType: SqlDbType.Int, value: ws.SHIAGE_LIST_SHIAGE_CD);

                // Overwrites the YokoList the caller sent, with no copying step.
                ws.YokoList = dba.ExecProcedure<UdtBuiShukeiYokoInf>();

                // On failure, the vertical list and the floor structure are not read, so TateList
                // and KaiKoseiInf keep whatever values the caller sent in ws.
                if (dba.ReturnValue != SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    // This FAILED status is final because the method returns right after it.
                    this.setStatus(M010_GET_BUIBETSU_DATA.FAILED);
                    return this.returnResponse(value: ws);
                }

            }

            // This opens a second, separate connection, because the first was disposed when its
            // using block ended.
            using (DataBaseAccess dba = base.getDataBaseAccess(
                                                            procedureBase: typeof(ProcedureConstant.ReadBuiBetsuShukeiTateList).Name,
                                                            instanceName: ws.DBConnection.InstanceName,
                                                            userName: ws.DBConnection.UserName,
                                                            passWord: ws.DBConnection.Password,
                                                            bukenName: ws.BukenName))
            {
                // 縦軸リストの取得
                dba.SetParam(paramName: "TYPE_BETSU_FLG", paramType: SqlDbType.Bit, value: ws.TYPE_BETSU_FLG);
                // Same filter values as the horizontal read above.
                dba.SetParam(paramName: "NAIGAI_KBN", paramType: SqlDbType.Int, value: ws.NAIGAI_KBN);
                dba.SetParam(paramName: "SHIAGE_KBN", paramType: SqlDbType.Int, value: ws.SHIAGE_KBN);
                dba.SetParam(paramName: "BUI_CD_KBN", paramType: SqlDbType.Int, value: ws.BUI_CD_KBN);
                dba.SetParam(paramName: "SHIAGE_CD", paramType: SqlDbType.Int, value: ws.SHIAGE_LIST_SHIAGE_CD);

                // Overwrites the TateList the caller sent.
                ws.TateList = dba.ExecProcedure<UdtBuiShukeiTateInf>();

                // A failed vertical list returns at once, as the horizontal list does, so the floor
                // structure read below cannot set SUCCESS over it.
                if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    // This SUCCESS is interim. The floor structure read below replaces it with its
                    // own outcome.
                    this.setStatus(M010_GET_BUIBETSU_DATA.SUCCESS);
                }
                else
                {
                    this.setStatus(M010_GET_BUIBETSU_DATA.FAILED);
                    // Returns ws with YokoList and TateList already filled, while KaiKoseiInf
                    // still holds what the caller sent.
                    return this.returnResponse(value: ws);
                }
            }


            // This third connection runs only after both axis reads have succeeded.
            using (DataBaseAccess dba = base.getDataBaseAccess(
                                                            procedureBase: typeof(ProcedureConstant.ReadKaiKoseiList).Name,
                                                            instanceName: ws.DBConnection.InstanceName,
                                                            userName: ws.DBConnection.UserName,
                                                            passWord: ws.DBConnection.Password,
                                                            bukenName: ws.BukenName))
            {

                // The floor structure read takes no parameters. It returns the floor structure of
                // the whole project named in BukenName.
                ws.KaiKoseiInf = dba.ExecProcedure<UdtKaiKoseiInf>();

                // Once both axis reads have succeeded, the final status depends on this read
                // alone.
                if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    this.setStatus(M010_GET_BUIBETSU_DATA.SUCCESS);
                }
                else
                {
                    this.setStatus(M010_GET_BUIBETSU_DATA.FAILED);
                }
            }

            // Returns the same ws object the caller passed in, now holding the three lists.
            return this.returnResponse(value: ws);
        }

        /// <summary>
        /// 部位別集計保存処理
        /// [機能]
        /// ・部位別集計の保存処理
        /// </summary>
        /// <param name="ws">WsBuibetsuTateYokoData</param>
        public void UpdateBuibetsuData(WsBuibetsuTateYokoData ws)
        {
            // In reference mode the status is SUCCESS although nothing is written, so the caller
            // cannot tell a skipped save from a real one by the status.
            if (ws.DBConnection.IsReferenceModeServer)
            {
                // 参照モードサーバー時は何もせず処理を抜ける
                this.setStatus(M010_UPDATE_BUIBETSU_DATA.SUCCESS);
                this.returnResponse();
                return;
            }

            // Both lists are written through one procedure call on one connection.
            using (DataBaseAccess dba = base.getDataBaseAccess(
                                                            procedureBase: typeof(ProcedureConstant.WriteBuibetsuShukei).Name,
                                                            instanceName: ws.DBConnection.InstanceName,
                                                            userName: ws.DBConnection.UserName,
                                                            passWord: ws.DBConnection.Password,
                                                            bukenName: ws.BukenName))
            {
                // Each list is turned into a DataTable and sent as a table-valued parameter. The
                // parameter names match the row type names, so both tables must keep the columns
                // that List2DataTable produces for those types.
                dba.SetParam(paramName: "UdtBuiShukeiYokoInf", paramType: SqlDbType.Structured, value: DataObjectUtility.List2DataTable<UdtBuiShukeiYokoInf>(ws.YokoList));
                // The vertical list travels in the same call as the horizontal list, so one
                // procedure run receives both.
                dba.SetParam(paramName: "UdtBuiShukeiTateInf", paramType: SqlDbType.Structured, value: DataObjectUtility.List2DataTable<UdtBuiShukeiTateInf>(ws.TateList));

                // The non-generic ExecProcedure reads no rows. Only ReturnValue is used
                // afterwards.
                dba.ExecProcedure();

                // The status is the only output, because the method returns nothing.
                if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    this.setStatus(M010_UPDATE_BUIBETSU_DATA.SUCCESS);
                }
                else
                {
                    this.setStatus(M010_UPDATE_BUIBETSU_DATA.FAILED);
                }
            }

            // Reached after both outcomes. The status set above carries the result.
            this.returnResponse();
        }

        /// <summary>
        /// 概要3科目確認処理
        /// </summary>
        /// <param name="ws"></param>
        public UdtBoolInf Gaiyo3KamokuKakunin(WsQueryBukenBase ws)
        {

            // Stays null when the procedure fails.
            UdtBoolInf ret = null;

            // No parameters are set. The procedure works from the project named in BukenName
            // alone.
            using (DataBaseAccess dba = base.getDataBaseAccess(
                                                            procedureBase: typeof(ProcedureConstant.ReadBuiBetsuShukeiKamokuTuikaCheck).Name,
                                                            instanceName: ws.DBConnection.InstanceName,
                                                            userName: ws.DBConnection.UserName,
                                                            passWord: ws.DBConnection.Password,
                                                            bukenName: ws.BukenName))
            {

                // The rows are held in result until ReturnValue is checked, so a failed run never
                // sets ret.
                var result = dba.ExecProcedure<UdtBoolInf>();

                if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                {

                    // Only the first row is used. If no row comes back, ret stays null even though
                    // the status is SUCCESS.
                    ret = result.FirstOrDefault();

                    // SUCCESS here means the procedure succeeded, not that the check it performs
                    // came out true.
                    this.setStatus(M010_GAIYO3_KAMOKU_KAKUNIN.SUCCESS);
                }
                else
                {
                    // On failure ret stays null.
                    this.setStatus(M010_GAIYO3_KAMOKU_KAKUNIN.FAILED);
                }
            }

            // The caller gets null both on failure and when there is no row, and has to tell these
            // apart by the status.
            return this.returnResponse(value: ret);
        }

        /// <summary>
        /// 新規登録時の部屋回転数更新
        /// </summary>
        /// <param name="ws"></param>
        public void UpdateHeyaKasho(WsBuibetsuTateInf ws)
        {
            // In reference mode this reports SUCCESS without writing, like the other write methods
            // here.
            if (ws.DBConnection.IsReferenceModeServer)
            {
                // 参照モードサーバー時は何もせず処理を抜ける
                this.setStatus(M010_UPDATE_HEYA_KASHO.SUCCESS);
                this.returnResponse();
                return;
            }

            // A single procedure call updates the rows passed in below.
            using (DataBaseAccess dba = base.getDataBaseAccess(
                                                            procedureBase: typeof(ProcedureConstant.WriteBuiBetsuShukeiHeyaKasho).Name,
                                                            instanceName: ws.DBConnection.InstanceName,
                                                            userName: ws.DBConnection.UserName,
                                                            passWord: ws.DBConnection.Password,
                                                            bukenName: ws.BukenName))
            {
                // Only MoveTateList is sent. Any TateList the request may carry is not used here.
                dba.SetParam(paramName: "UdtBuiShukeiTateInf", paramType: SqlDbType.Structured, value: DataObjectUtility.List2DataTable<UdtBuiShukeiTateInf>(ws.MoveTateList));

                // No rows are read back. ReturnValue alone decides the status.
                dba.ExecProcedure();

                if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    // The status is the only output of this method.
                    this.setStatus(M010_UPDATE_HEYA_KASHO.SUCCESS);
                }
                else
                {
                    this.setStatus(M010_UPDATE_HEYA_KASHO.FAILED);
                }
            }

            // Reached after both outcomes.
            this.returnResponse();
        }


        /// <summary>
        /// 仕上リスト削除処理
        /// </summary>
        /// <param name="ws"></param>
        public void DeleteShiageList(WsBuibetsuTateYokoData ws)
        {
            // In reference mode this reports SUCCESS without deleting anything.
            if (ws.DBConnection.IsReferenceModeServer)
            {
                // 参照モードサーバー時は何もせず処理を抜ける
                this.setStatus(M010_DELETE_SHIAGE_LIST.SUCCESS);
                this.returnResponse();
                return;
            }

            // The try covers connection setup, building the table parameter and execution. An
            // exception anywhere in it becomes ABNORMAL_ERROR, while a non-success return code
            // becomes SERIALIZABLE_ERROR, so the caller can tell the two apart.
            try
            {

                // The connection is disposed inside the try, before the catch runs.
                using (DataBaseAccess dba = base.getDataBaseAccess(
                                                                procedureBase: typeof(ProcedureConstant.WriteBuiBetsuShukeiShiageListSakujo).Name,
                                                                instanceName: ws.DBConnection.InstanceName,
                                                                userName: ws.DBConnection.UserName,
                                                                passWord: ws.DBConnection.Password,
                                                                bukenName: ws.BukenName))
                {
                    // The three division values select which list the numbers below belong to.
                    dba.SetParam(paramName: "TYPE_BETSU_FLG", paramType: SqlDbType.Bit, value: ws.TYPE_BETSU_FLG);
                    dba.SetParam(paramName: "NAIGAI_KBN", paramType: SqlDbType.Int, value: ws.NAIGAI_KBN);
                    dba.SetParam(paramName: "SHIAGE_KBN", paramType: SqlDbType.Int, value: ws.SHIAGE_KBN);
                    // YokojikuNoInf is sent whole as a table of numbers, so one call can pass
                    // several horizontal axis numbers at once.
                    dba.SetParam(paramName: "UdtNumericInf", paramType: SqlDbType.Structured, value: DataObjectUtility.List2DataTable<UdtNumericInf>(ws.YokojikuNoInf));

                    // No rows are read back. Only ReturnValue is checked.
                    dba.ExecProcedure();


                    if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                    {
                        this.setStatus(M010_DELETE_SHIAGE_LIST.SUCCESS);
                    }
                    else
                    {
                        // A non-success return code maps to SERIALIZABLE_ERROR, not to a plain
                        // FAILED.
                        this.setStatus(M010_DELETE_SHIAGE_LIST.SERIALIZABLE_ERROR);
                    }
                }
            }
            catch
            {
                // Any exception is swallowed here and only shows as this status. The method then
                // still reaches returnResponse below.
                this.setStatus(M010_DELETE_SHIAGE_LIST.ABNORMAL_ERROR);
            }

            // Reached after success, a failed return code and an exception alike.
            this.returnResponse();
        }


        /// <summary>
        /// 横軸番号ガサン処理
        /// </summary>
        /// <param name="ws"></param>
        public void MergeShiageList(WsBuibetsuTateYokoData ws)
        {
            // In reference mode this reports SUCCESS without merging anything.
            if (ws.DBConnection.IsReferenceModeServer)
            {
                // 参照モードサーバー時は何もせず処理を抜ける
                this.setStatus(M010_MARGE_SHIAGE_LIST.SUCCESS);
                this.returnResponse();
                return;
            }
            // Unlike DeleteShiageList, there is no try here, so an exception leaves this method
            // without a status being set.
            using (DataBaseAccess dba = base.getDataBaseAccess(
                                                            procedureBase: typeof(ProcedureConstant.WriteBuiBetsuShukeiShiageListGasan).Name,
                                                            instanceName: ws.DBConnection.InstanceName,
                                                            userName: ws.DBConnection.UserName,
                                                            passWord: ws.DBConnection.Password,
                                                            bukenName: ws.BukenName))
            {
                // The same three division values as the other list operations select the list to
                // work on.
                dba.SetParam(paramName: "TYPE_BETSU_FLG", paramType: SqlDbType.Bit, value: ws.TYPE_BETSU_FLG);
                dba.SetParam(paramName: "NAIGAI_KBN", paramType: SqlDbType.Int, value: ws.NAIGAI_KBN);
                dba.SetParam(paramName: "SHIAGE_KBN", paramType: SqlDbType.Int, value: ws.SHIAGE_KBN);
                // YokojikuNoInf is read by position: the first entry is the source number and the
                // second is the target. For example, entries 3 and 5 send MOTO_YOKOJIKU_NO 3 and
                // SAKI_YOKOJIKU_NO 5, and any further entries are ignored.
                dba.SetParam(paramName: "MOTO_YOKOJIKU_NO", paramType: SqlDbType.Int, value: ws.YokojikuNoInf.FirstOrDefault().SUCHI);
                dba.SetParam(paramName: "SAKI_YOKOJIKU_NO", paramType: SqlDbType.Int, value: ws.YokojikuNoInf.ElementAtOrDefault(1).SUCHI);

                // No rows are read back. ReturnValue alone decides the status.
                dba.ExecProcedure();

                if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    // The status is the only output of this method.
                    this.setStatus(M010_MARGE_SHIAGE_LIST.SUCCESS);
                }
                else
                {
                    this.setStatus(M010_MARGE_SHIAGE_LIST.FAILED);
                }
            }

            // Reached after both outcomes.
            this.returnResponse();
        }

        /// <summary>
        /// 集計数量移転処理
        /// </summary>
        /// <param name="ws"></param>
        public WsQueryShiageHiroiInfoResult MoveShukeiSuryo(WsBuibetsuTateYokoData ws)
        {
            // TateList is read by position: index 0 is the source row and index 1 is the target
            // row. Any further rows are ignored.
            UdtBuiShukeiTateInf motoTate = ws.TateList.FirstOrDefault();
            UdtBuiShukeiTateInf sakiTate = ws.TateList.ElementAtOrDefault(1);

            // The try covers the move, the room re-read and the per-room service call. Its catch
            // maps any exception to FAILED_ROOM_INFO.
            try
            {
                // Reference mode skips only the move itself. The room re-read and the per-room
                // data request below still run and can end in SUCCESS.
                if (!ws.DBConnection.IsReferenceModeServer)
                {
                    #region 移転処理及び各室画面で移転先に指定した情報を返す
                    // The move and the later reads use separate connections, so the move's
                    // procedure has finished before the target room is read.
                    using (DataBaseAccess dba = base.getDataBaseAccess(
                                                                    procedureBase: typeof(ProcedureConstant.WriteBuiBetsuShukeiSuryoIdo).Name,
                                                                    instanceName: ws.DBConnection.InstanceName,
                                                                    userName: ws.DBConnection.UserName,
                                                                    passWord: ws.DBConnection.Password,
                                                                    bukenName: ws.BukenName))
                    {
                        // The division values come only from the target row. The source row
                        // supplies only its room, part code, finish code, floor and finish-room
                        // identifiers.
                        dba.SetParam(paramName: "TYPE_BETSU_FLG", paramType: SqlDbType.Bit, value: sakiTate.TYPE_BETSU_FLG);
                        dba.SetParam(paramName: "NAIGAI_KBN", paramType: SqlDbType.Int, value: sakiTate.NAIGAI_KBN);
                        dba.SetParam(paramName: "SHIAGE_KBN", paramType: SqlDbType.Int, value: sakiTate.SHIAGE_KBN);
                        dba.SetParam(paramName: "MOTO_HEYA_NO", paramType: SqlDbType.Int, value: motoTate.HEYA_NO);
                        dba.SetParam(paramName: "MOTO_BUI_CD_KBN", paramType: SqlDbType.Int, value: motoTate.BUI_CD_KBN);
                        dba.SetParam(paramName: "MOTO_SHIAGE_CD", paramType: SqlDbType.Char, value: motoTate.SHIAGE_CD);
                        dba.SetParam(paramName: "MOTO_KAI_CD", paramType: SqlDbType.Char, value: motoTate.KAI_CD);
                        dba.SetParam(paramName: "MOTO_SHIAGE_HEYA_NO", paramType: SqlDbType.Int, value: motoTate.SHIAGE_HEYA_NO);
                        dba.SetParam(paramName: "SAKI_HEYA_NO", paramType: SqlDbType.Int, value: sakiTate.HEYA_NO);
                        dba.SetParam(paramName: "SAKI_BUI_CD_KBN", paramType: SqlDbType.Int, value: sakiTate.BUI_CD_KBN);
                        dba.SetParam(paramName: "SAKI_SHIAGE_CD", paramType: SqlDbType.Char, value: sakiTate.SHIAGE_CD);
                        // Only the target row supplies a horizontal axis number, so the source's
                        // own number is not sent.
                        dba.SetParam(paramName: "SAKI_YOKOJIKU_NO", paramType: SqlDbType.Int, value: sakiTate.YOKOJIKU_NO);
                        dba.SetParam(paramName: "SAKI_KAI_CD", paramType: SqlDbType.Char, value: sakiTate.KAI_CD);
                        dba.SetParam(paramName: "SAKI_SHIAGE_HEYA_NO", paramType: SqlDbType.Int, value: sakiTate.SHIAGE_HEYA_NO);

                        // No rows are read back. ReturnValue alone decides whether the method
                        // continues.
                        dba.ExecProcedure();

                        if (dba.ReturnValue != SqlServerConstant.RETURN_VALUE.SUCCESS)
                        {
                            // FAILED_PROCEDURE is used only for a non-success return code from the
                            // move, which is distinct from the room-info failures below.
                            base.setStatus(M010_MOVE_SHUKEI_SURYO.FAILED_PROCEDURE);
                            // Returns before any room data is read, so the caller gets null.
                            return base.returnResponse<WsQueryShiageHiroiInfoResult>(value: null);
                        }
                    }
                    #endregion
                }

                #region 各数量の室情報を再取得
                // A one-row key table is built from the target row's TYPE_BETSU_FLG and
                // SHIAGE_HEYA_NO, because the read below takes its key as a table-valued
                // parameter.
                DataTable dtHeyaKey = DataObjectUtility.List2DataTable<UdtShiageHeyaKeyInf>(new UdtShiageHeyaKeyInf[]
                {
                    new UdtShiageHeyaKeyInf()
                    {
                        TYPE_BETSU_FLG = sakiTate.TYPE_BETSU_FLG,
                        SHIAGE_HEYA_NO = sakiTate.SHIAGE_HEYA_NO,
                    }
                });
                // Filled only by the read below.
                IEnumerable<UdtShiageHeyaInf> sakiHeyaInf = null;

                // Reads the room rows that match the target key. ReturnValue is not checked for
                // this read.
                using (DataBaseAccess dba = base.getDataBaseAccess(
                                                                procedureBase: typeof(ProcedureConstant.ReadShiageHeyaShuKeyList).Name,
                                                                instanceName: ws.DBConnection.InstanceName,
                                                                userName: ws.DBConnection.UserName,
                                                                passWord: ws.DBConnection.Password,
                                                                bukenName: ws.BukenName))
                {
                    // The key table built above is passed as the only parameter.
                    dba.SetParam(paramName: "UdtShiageHeyaKeyInf", paramType: SqlDbType.Structured, value: dtHeyaKey);
                    // The rows come back for the target key built above.
                    sakiHeyaInf = dba.ExecProcedure<UdtShiageHeyaInf>();
                }
                #endregion

                #region 各室画面から情報再取得用サービス リクエスト情報を作成
                // The request reuses the caller's project name, connection details and user name.
                // DstKey carries the same target key as the read above, and OrgKey and RowLockMode
                // are left null.
                var request = new WsQueryShiageHiroiInfo()
                {
                    BukenName = ws.BukenName,
                    DBConnection = ws.DBConnection,
                    SystemUserName = ws.SystemUserName,
                    RowLockMode = null,
                    OrgKey = null,
                    DstKey = new UdtShiageHeyaKeyInf[]
                    {
                        new UdtShiageHeyaKeyInf()
                        {
                            // These are the same two target-row values used for the key table
                            // above.
                            TYPE_BETSU_FLG = sakiTate.TYPE_BETSU_FLG,
                            SHIAGE_HEYA_NO = sakiTate.SHIAGE_HEYA_NO,
                        }
                    },
                };
                #endregion

                // This calls the per-room service class directly in the same process. It is not a
                // remote call, so it uses the same connection details and the same project name as
                // this request.
                var res = new G100_ShiageHiroi().GetShiageHiroiDataT(request: request);
                // A null result from the per-room service is the only failure checked on that
                // call.
                if (res == null)
                {
                    // Returns null to the caller with FAILED_ROOM_INFO.
                    this.setStatus(value: M010_MOVE_SHUKEI_SURYO.FAILED_ROOM_INFO);
                    return this.returnResponse<WsQueryShiageHiroiInfoResult>(value: null);
                }

                // SUCCESS here covers both the move, when it ran, and the per-room data request.
                this.setStatus(value: M010_MOVE_SHUKEI_SURYO.SUCCESS);
                // The per-room service's result is passed back unchanged as this method's
                // response.
                return this.returnResponse<WsQueryShiageHiroiInfoResult>(value: res);

            }
            catch
            {
                // Any exception, including one thrown during the move or while opening a
                // connection, is reported as FAILED_ROOM_INFO, not as FAILED_PROCEDURE.
                this.setStatus(value: M010_MOVE_SHUKEI_SURYO.FAILED_ROOM_INFO);

                // The caller gets null for every exception path.
                return this.returnResponse<WsQueryShiageHiroiInfoResult>(value: null);
            }
        }


        /// <summary>
        /// 横軸番号入れ替え処理
        /// </summary>
        /// <param name="ws"></param>
        public void ReplaceYokojikuNo(WsBuibetsuTateYokoData ws)
        {
            // In reference mode nothing is written and the status is SUCCESS.
            if (ws.DBConnection.IsReferenceModeServer)
            {
                // 参照モードサーバー時は何もせず処理を抜ける
                this.returnResponse();
                // Here the status is set after returnResponse has already been called.
                this.setStatus(M010_REPLACEYOKOJIKU_NO.SUCCESS);
                return;
            }

            // A single procedure call performs the swap.
            using (DataBaseAccess dba = base.getDataBaseAccess(
                                                            procedureBase: typeof(ProcedureConstant.WriteBuiBetsuShukeiYokojikuIrekae).Name,
                                                            instanceName: ws.DBConnection.InstanceName,
                                                            userName: ws.DBConnection.UserName,
                                                            passWord: ws.DBConnection.Password,
                                                            bukenName: ws.BukenName))
            {
                // The three division values select the list whose horizontal axis numbers are
                // swapped.
                dba.SetParam(paramName: "TYPE_BETSU_FLG", paramType: SqlDbType.Bit, value: ws.TYPE_BETSU_FLG);
                dba.SetParam(paramName: "NAIGAI_KBN", paramType: SqlDbType.Int, value: ws.NAIGAI_KBN);
                dba.SetParam(paramName: "SHIAGE_KBN", paramType: SqlDbType.Int, value: ws.SHIAGE_KBN);
                // Only the first entry of YokojikuNoInf is used, as the number to move. The
                // procedure gets no second number, so the direction code below decides where it
                // goes.
                dba.SetParam(paramName: "YOKOJIKU_NO", paramType: SqlDbType.Int, value: ws.YokojikuNoInf.FirstOrDefault().SUCHI);
                // IDO_HOKO_KBN is passed through unchanged as a Char code.
                dba.SetParam(paramName: "IDO_HOKO_KBN", paramType: SqlDbType.Char, value: ws.IDO_HOKO_KBN);

                // No rows are read back. Only ReturnValue is checked.
                dba.ExecProcedure();

                if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    // The status is the only output of this method.
                    this.setStatus(M010_REPLACEYOKOJIKU_NO.SUCCESS);
                }
                else
                {
                    this.setStatus(M010_REPLACEYOKOJIKU_NO.FAILED);
                }
            }

            // Reached after both outcomes.
            this.returnResponse();
        }

        /// <summary>
        /// 部位コード仕上コードリスト生成処理
        /// </summary>
        /// <param name="ws"></param>
        public void SortBuiShiageCode(WsBuibetsuTateYokoData ws)
        {
            // In reference mode this reports SUCCESS without rebuilding anything.
            if (ws.DBConnection.IsReferenceModeServer)
            {
                // 参照モードサーバー時は何もせず処理を抜ける
                this.setStatus(M010_SORT_BUI_SHIAGE_CODE.SUCCESS);
                this.returnResponse();
                return;
            }

            // A single procedure call rebuilds the code list.
            using (DataBaseAccess dba = base.getDataBaseAccess(
                                                            procedureBase: typeof(ProcedureConstant.WriteBuiBetsuShukeiBuiShiageNarabikae).Name,
                                                            instanceName: ws.DBConnection.InstanceName,
                                                            userName: ws.DBConnection.UserName,
                                                            passWord: ws.DBConnection.Password,
                                                            bukenName: ws.BukenName))
            {
                // Only the three division values are sent, so the procedure works on the whole
                // list they select, not on rows supplied by the caller.
                dba.SetParam(paramName: "TYPE_BETSU_FLG", paramType: SqlDbType.Bit, value: ws.TYPE_BETSU_FLG);
                dba.SetParam(paramName: "NAIGAI_KBN", paramType: SqlDbType.Int, value: ws.NAIGAI_KBN);
                dba.SetParam(paramName: "SHIAGE_KBN", paramType: SqlDbType.Int, value: ws.SHIAGE_KBN);

                // No rows are read back. Only ReturnValue is checked.
                dba.ExecProcedure();

                if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    // The status is the only output of this method.
                    this.setStatus(M010_SORT_BUI_SHIAGE_CODE.SUCCESS);
                }
                else
                {
                    this.setStatus(M010_SORT_BUI_SHIAGE_CODE.FAILED);
                }
            }

            // Reached after both outcomes.
            this.returnResponse();
        }

        /// <summary>
        /// 出力順更新処理
        /// </summary>
        /// <param name="ws"></param>
        public void UpdateOutputOrder(WsBuibetsuTateYokoData ws)
        {

            // In reference mode nothing is written and the status is SUCCESS.
            if (ws.DBConnection.IsReferenceModeServer)
            {
                // 参照モードサーバー時は何もせず処理を抜ける
                this.returnResponse();
                // Here the status is set after returnResponse has already been called.
                this.setStatus(M010_UPDATE_OUTPUT_ORDER.SUCCESS);
                return;
            }

            // Only the horizontal list is written here, through a single procedure call.
            using (DataBaseAccess dba = base.getDataBaseAccess(
                                                            procedureBase: typeof(ProcedureConstant.WriteBuiBetsuShukeiYoko).Name,
                                                            instanceName: ws.DBConnection.InstanceName,
                                                            userName: ws.DBConnection.UserName,
                                                            passWord: ws.DBConnection.Password,
                                                            bukenName: ws.BukenName))
            {
                // The whole YokoList is sent as one table-valued parameter, the same way
                // UpdateBuibetsuData sends it.
                dba.SetParam(paramName: "UdtBuiShukeiYokoInf", paramType: SqlDbType.Structured, value: DataObjectUtility.List2DataTable<UdtBuiShukeiYokoInf>(ws.YokoList));
                // IKATSU_HENKO_FLG takes its value from UpdateUpdateOrderFlg, and that flag goes
                // to the procedure alongside the list.
                dba.SetParam(paramName: "IKATSU_HENKO_FLG", paramType: SqlDbType.Bit, value: ws.UpdateUpdateOrderFlg);

                // No rows are read back. Only ReturnValue is checked.
                dba.ExecProcedure();

                if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    // The status is the only output of this method.
                    this.setStatus(M010_UPDATE_OUTPUT_ORDER.SUCCESS);
                }
                else
                {
                    this.setStatus(M010_UPDATE_OUTPUT_ORDER.FAILED);
                }
            }

            // Reached after both outcomes.
            this.returnResponse();

        }

        /// <summary>
        /// 部位別室情報更新処理
        /// </summary>
        /// <param name="ws"></param>
        public void WriteBuibetsuShiageRoom(WsQueryShiageRoomListWrite ws)
        {

            // In reference mode this reports SUCCESS without writing any room rows.
            if (ws.DBConnection.IsReferenceModeServer)
            {
                // 参照モードサーバー時は何もせず処理を抜ける
                this.setStatus(value: M010_WRITE_BUIBETSU_SHIAGE_ROOM.SUCCESS);
                this.returnResponse();
                return;
            }

            // The whole room list is written through a single procedure call.
            using (DataBaseAccess dba = base.getDataBaseAccess(
                                                            procedureBase: typeof(ProcedureConstant.WriteBuibetsuShiageHeya).Name,
                                                            instanceName: ws.DBConnection.InstanceName,
                                                            userName: ws.DBConnection.UserName,
                                                            passWord: ws.DBConnection.Password,
                                                            bukenName: ws.BukenName))
            {
                // RoomList is sent whole as a table-valued parameter named after its row type.
                dba.SetParam(paramName: "UdtShiageHeyaInf", paramType: SqlDbType.Structured, value: DataObjectUtility.List2DataTable<UdtShiageHeyaInf>(ws.RoomList));

                // No rows are read back. Only ReturnValue is checked.
                dba.ExecProcedure();

                if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    // The status is the only output of this method.
                    this.setStatus(value: M010_WRITE_BUIBETSU_SHIAGE_ROOM.SUCCESS);
                }
                else
                {
                    this.setStatus(value: M010_WRITE_BUIBETSU_SHIAGE_ROOM.FAILED);
                }
            }

            // Reached after both outcomes.
            this.returnResponse();
        }
    }
}
