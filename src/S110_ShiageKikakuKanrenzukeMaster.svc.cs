/*
 * Serves the master that links finish (仕上) names to plan (企画) names, with three read operations
 * and one bulk write. Every operation follows the same path: it opens a DataBaseAccess for one
 * stored procedure using the DBConnection credentials carried in the request, binds parameters and
 * executes. It then maps the procedure's ReturnValue to a per-operation status through setStatus
 * and passes the result to returnResponse. Exceptions are swallowed and turned into the None
 * status, so callers learn of failure only through that status and, for the write, its true
 * result.
 */
using System.Collections.Generic;
using System.Data;

using K_FN_SERVER.Base;
using K_FN_COMMON_LIB.DataObject.WebService;
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_SERVER_LIB.Constant.Procedure;
using K_FN_COMMON_LIB.Constant;
using SYMETEC_SERVER_LIB.DataBase;
using SYMETEC_SERVER_LIB.Constant;
using SYMETEC_COMMON_LIB.Utility;

namespace K_FN_SERVER
{
    /// <summary>
    /// SC110 仕上企画名関連付けマスタのサービスクラスです。
    /// </summary>
    public class S110_ShiageKikakuKanrenzukeMaster : KFnServiceBase, IS110_ShiageKikakuKanrenzukeMaster
    {
        /// <summary>
        /// 仕上名のマスタ情報リストを取得します。
        /// </summary>
        /// <param name="wsMeishoMasterComInf">ｻｰﾋﾞｽ共通</param>
        /// <returns>仕上名のマスタ情報リスト</returns>
        public IEnumerable<UdtMstShiageNmInf> GetShiageList(WsMeishoMasterComInf wsMeishoMasterComInf)
        {
            // 出力用変数を宣言
            IEnumerable<UdtMstShiageNmInf> receiveData = new List<UdtMstShiageNmInf>();

            // Any exception from connecting, binding or executing is caught below, so none of
            // these steps throws to the caller.
            try
            {
                // The procedure is identified by the simple name of the ReadShiageMeishoAllList
                // constant type, and the using block disposes the access object even when
                // execution throws.
                using (DataBaseAccess dataBaseAccess = getDataBaseAccess(
                           typeof(ProcedureConstant.ReadShiageMeishoAllList).Name,
                           wsMeishoMasterComInf.DBConnection.InstanceName,
                           wsMeishoMasterComInf.DBConnection.UserName,
                           wsMeishoMasterComInf.DBConnection.Password))
                {
                    // パラメータセット
                    dataBaseAccess.SetParam("SHORI_KBN", SqlDbType.Int, wsMeishoMasterComInf.ShoriKubun);
                    // ShoriKubun goes as an int and the master name as a varchar, both unchanged;
                    // this method does not validate either value.
                    dataBaseAccess.SetParam("MEISHO_MST_DB", SqlDbType.VarChar, wsMeishoMasterComInf.MeishoMasterName);

                    // プロシージャ実行
                    receiveData = dataBaseAccess.ExecProcedure<UdtMstShiageNmInf>();

                    // Only SUCCESS and ERROR set a status; any other return code leaves the status
                    // untouched, while the rows read are still returned.
                    switch (dataBaseAccess.ReturnValue)
                    {
                        case SqlServerConstant.RETURN_VALUE.SUCCESS:
                            setStatus(ServiceStatusConstant.S110_GET_SHIAGE_LIST.SchRK1);
                            break;

                        // ERROR produces the same None status as an exception, so callers cannot
                        // tell a procedure error from a thrown failure by status alone.
                        case SqlServerConstant.RETURN_VALUE.ERROR:
                            setStatus(ServiceStatusConstant.S110_GET_SHIAGE_LIST.None);
                            break;
                    }
                }
            }
            catch
            {
                // If the exception happens before ExecProcedure returns, receiveData is still the
                // empty list created above, so the caller gets an empty list together with the
                // None status.
                setStatus(ServiceStatusConstant.S110_GET_SHIAGE_LIST.None);
            }

            // 処理結果を返す
            return returnResponse(receiveData);
        }

        /// <summary>
        /// 企画名のマスタ情報リストを取得します。
        /// </summary>
        /// <param name="wsMeishoMasterComInf">サービス共通</param>
        /// <returns>企画名のマスタ情報リスト</returns>
        public IEnumerable<UdtMstKikakuNmInf> GetKikakuList(WsMeishoMasterComInf wsMeishoMasterComInf)
        {
            // 出力用変数を宣言
            IEnumerable<UdtMstKikakuNmInf> receiveData = new List<UdtMstKikakuNmInf>();

            // The pattern is the same as GetShiageList; only the procedure, the row type and the
            // status group differ.
            try
            {
                using (DataBaseAccess dataBaseAccess = getDataBaseAccess(
                           typeof(ProcedureConstant.ReadKikakuMeishoAllList).Name,
                           wsMeishoMasterComInf.DBConnection.InstanceName,
                           wsMeishoMasterComInf.DBConnection.UserName,
                           wsMeishoMasterComInf.DBConnection.Password))
                {
                    // パラメータセット
                    dataBaseAccess.SetParam("SHORI_KBN", SqlDbType.Int, wsMeishoMasterComInf.ShoriKubun);
                    dataBaseAccess.SetParam("MEISHO_MST_DB", SqlDbType.VarChar, wsMeishoMasterComInf.MeishoMasterName);

                    // プロシージャ実行
                    receiveData = dataBaseAccess.ExecProcedure<UdtMstKikakuNmInf>();

                    // As in the finish-name read, a return code other than SUCCESS or ERROR sets
                    // no status.
                    switch (dataBaseAccess.ReturnValue)
                    {
                        case SqlServerConstant.RETURN_VALUE.SUCCESS:
                            setStatus(ServiceStatusConstant.S110_GET_KIKAKU_LIST.SchRK1);
                            break;

                        case SqlServerConstant.RETURN_VALUE.ERROR:
                            setStatus(ServiceStatusConstant.S110_GET_KIKAKU_LIST.None);
                            break;
                    }
                }
            }
            catch
            {
                // An exception before execution completes leaves the empty plan-name list
                // initialized above as the returned value.
                setStatus(ServiceStatusConstant.S110_GET_KIKAKU_LIST.None);
            }

            // 処理結果を返す
            return returnResponse(receiveData);
        }

        /// <summary>
        /// 企画名と関連づける仕上名のマスタ情報リストを取得します。
        /// </summary>
        /// <param name="wsMeishoMasterComInf">ｻｰﾋﾞｽ共通</param>
        /// <returns>企画名と関連づける仕上名のマスタ情報リスト</returns>
        public IEnumerable<UdtMstShiageKikakuKanrenzukeInf> GetShiageKikakuKanrenzukeList(WsMeishoMasterComInf wsMeishoMasterComInf)
        {
            // 出力用変数を宣言
            IEnumerable<UdtMstShiageKikakuKanrenzukeInf> receiveData = new List<UdtMstShiageKikakuKanrenzukeInf>();

            try
            {
                // Unlike the two name lists, this read is parameterized by the subject code
                // category and the finish-name code category from the request, not by processing
                // category and master name.
                using (DataBaseAccess dataBaseAccess = getDataBaseAccess(
                           typeof(ProcedureConstant.ReadShiageKikakuKanrenzukeMasterList).Name,
                           wsMeishoMasterComInf.DBConnection.InstanceName,
                           wsMeishoMasterComInf.DBConnection.UserName,
                           wsMeishoMasterComInf.DBConnection.Password))
                {
                    // パラメータセット
                    dataBaseAccess.SetParam("SHIAGE_NM_KAMOKU_CD_KBN", SqlDbType.Int, wsMeishoMasterComInf.KamokuCodeKbn);
                    // Both category codes are sent as ints.
                    dataBaseAccess.SetParam("SHIAGE_NM_CD_KBN", SqlDbType.Int, wsMeishoMasterComInf.ShiageMeishoCodeKbn);

                    // プロシージャ実行
                    receiveData = dataBaseAccess.ExecProcedure<UdtMstShiageKikakuKanrenzukeInf>();

                    // SUCCESS maps to SchRK1 and ERROR to None within the kanrenzuke-list status
                    // group; other codes set nothing.
                    switch (dataBaseAccess.ReturnValue)
                    {
                        case SqlServerConstant.RETURN_VALUE.SUCCESS:
                            setStatus(ServiceStatusConstant.S110_GET_SHIAGE_KIKAKU_KANRENZUKE_LIST.SchRK1);
                            break;

                        case SqlServerConstant.RETURN_VALUE.ERROR:
                            setStatus(ServiceStatusConstant.S110_GET_SHIAGE_KIKAKU_KANRENZUKE_LIST.None);
                            break;
                    }
                }
            }
            catch
            {
                // An exception before execution completes leaves the empty list initialized above
                // as the result.
                setStatus(ServiceStatusConstant.S110_GET_SHIAGE_KIKAKU_KANRENZUKE_LIST.None);
            }

            // 処理結果を返す
            return returnResponse(receiveData);
        }

        /// <summary>
        /// 仕上と企画の関連づけマスタを修正します。
        /// </summary>
        /// <param name="wsShiageKikakuKanrenzukeInf">仕上と企画の関連づけマスタ情報リスト</param>
        /// <returns>値チェック結果(エラー:True, 正常:False)</returns>
        public bool WriteShiageKikakuKanrenzukeList(WsShiageKikakuKanrenzukeInf wsShiageKikakuKanrenzukeInf)
        {
            // 出力用変数の宣言
            bool receiveData = false;

            // 【参照モードチェック】

            if (wsShiageKikakuKanrenzukeInf.DBConnection.IsReferenceModeServer)
            {
                // On a reference-mode server the write is rejected before any database access is
                // opened, with status None.
                setStatus(ServiceStatusConstant.S110_WRITE_SHIAGE_KIKAKU_KANRENZUKE_LIST.None);
                // True follows the inverted convention of this method and means the write was not
                // performed.
                receiveData = true;
                return returnResponse(receiveData);
            }

            // From here on, receiveData follows the convention in the doc comment: false means the
            // write succeeded and true means it failed.
            try
            {
                // The whole list is converted by List2DataTable into a DataTable and bound as a
                // single Structured (table-valued) parameter, so all rows reach the procedure in
                // one call.
                using (DataBaseAccess dataBaseAccess = getDataBaseAccess(
                           typeof(ProcedureConstant.WriteShiageKikakuKanrenzukeMaster).Name,
                           wsShiageKikakuKanrenzukeInf.DBConnection.InstanceName,
                           wsShiageKikakuKanrenzukeInf.DBConnection.UserName,
                           wsShiageKikakuKanrenzukeInf.DBConnection.Password))
                {
                    // パラメータセット                    
                    dataBaseAccess.SetParam("UdtMstShiageKikakuKanrenzukeInf", SqlDbType.Structured, DataObjectUtility.List2DataTable(wsShiageKikakuKanrenzukeInf.ShiageKikakuKanrenzukeInf));

                    // プロシージャ実行
                    dataBaseAccess.ExecProcedure();

                    // This execution returns no rows, so only ReturnValue is inspected; if it is
                    // neither SUCCESS nor ERROR, no status is set and receiveData stays false.
                    switch (dataBaseAccess.ReturnValue)
                    {
                        case SqlServerConstant.RETURN_VALUE.SUCCESS:
                            setStatus(ServiceStatusConstant.S110_WRITE_SHIAGE_KIKAKU_KANRENZUKE_LIST.SchRK1);
                            // False reports success to the caller.
                            receiveData = false;
                            break;

                        case SqlServerConstant.RETURN_VALUE.ERROR:
                            setStatus(ServiceStatusConstant.S110_WRITE_SHIAGE_KIKAKU_KANRENZUKE_LIST.None);
                            // True reports that the procedure signalled an error.
                            receiveData = true;
                            break;
                    }
                }
            }
            catch
            {
                // Any exception, including one raised while the list is converted to a DataTable,
                // ends here with status None.
                setStatus(ServiceStatusConstant.S110_WRITE_SHIAGE_KIKAKU_KANRENZUKE_LIST.None);
                // True reports failure, just as it does for a procedure ERROR.
                receiveData = true;
            }

            // 処理結果を返す
            return returnResponse(receiveData);
        }
    }
}
