/*
 * Exposes three read operations. Each one calls getDataBaseAccess with the Name of a
 * ProcedureConstant nested type and the connection fields and BukenName carried in the request. It
 * then runs the procedure, sets a SUCCESS or FAIL status from the procedure's return value, and
 * hands its result to returnResponse. GetBuiBetsuHeyaKikaku chains two procedures: the rows from
 * the first become a structured parameter of the second, and both row lists are stored on the
 * incoming request object, which is then returned. The two Kamoku methods each run one procedure
 * and return its rows, or null when the return value is not SUCCESS.
 */
using System.Collections.Generic;
using System.ServiceModel;

using SYMETEC_COMMON_LIB.Utility;
using SYMETEC_SERVER_LIB.DataBase;

using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.DataObject.WebService;
using K_FN_COMMON_LIB.Constant;

using K_FN_SERVER.Base;

using K_FN_SERVER_LIB.Constant.Procedure;

namespace K_FN_SERVER
{
    /// <summary>
    /// 部門別コンパス集計プロシジャ
    /// </summary>
    public class R100_CompassExport : KFnServiceBase, IR100_CompassExport
    {

        /// <summary>
        /// 部門別部屋別集計企画取得
        /// </summary>
        /// <param name="ws">WSクエリ部門別部屋別集計企画</param>
        /// <returns>WSクエリ部門別部屋別集計企画</returns>
        public WsQueryBuiBetsuHeyaShukeiKikaku GetBuiBetsuHeyaKikaku(WsQueryBuiBetsuHeyaShukeiKikaku ws)
        {
            // Starts true and is cleared when either procedure fails; it decides whether the
            // second procedure runs and which status is set at the end.
            bool result = true;

            using (var access = this.getDataBaseAccess(typeof(ProcedureConstant.ReadBuiBetsuHeyaBetsuShukeiList).Name, ws.DBConnection.InstanceName, ws.DBConnection.UserName, ws.DBConnection.Password, ws.BukenName))
            {
                // The list is assigned before the return value is checked, so on failure ws still
                // carries whatever ExecProcedure produced.
                ws.BuibetsuHeyaShukeiList = access.ExecProcedure<UdtBuiBetsuHeyaShukeiInf>();

                if (access.ReturnValue != SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    //リターンバリューが0以外はエラーコードを返して処理終了
                    result = false;
                }
            }

            // If the first procedure failed, the second is skipped and
            // BuibetsuHeyaShukeiKikakuList keeps the value it had in the incoming request.
            if (result)
            {
                using (var access = this.getDataBaseAccess(typeof(ProcedureConstant.ReadBuiBetsuHeyaBetsuShukeiKikakuList).Name, ws.DBConnection.InstanceName, ws.DBConnection.UserName, ws.DBConnection.Password, ws.BukenName))
                {
                    // The first procedure's rows are converted by List2DataTable into a
                    // table-valued parameter, so the second procedure's input is exactly the first
                    // one's output.
                    access.SetParam("UdtBuiBetsuHeyaShukeiInf", System.Data.SqlDbType.Structured, DataObjectUtility.List2DataTable<UdtBuiBetsuHeyaShukeiInf>(ws.BuibetsuHeyaShukeiList));

                    ws.BuibetsuHeyaShukeiKikakuList = access.ExecProcedure<UdtBuiBetsuHeyaShukeiKikakuInf>();

                    if (access.ReturnValue != SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.SUCCESS)
                    {
                        //リターンバリューが0以外はエラーコードを返して処理終了
                        result = false;
                    }
                }
            }

            //正常終了かどうか
            this.setStatus(result ?
                ServiceStatusConstant.R100_GET_BUI_HEYA_SHUKEI_KIKAKU.SUCCESS : ServiceStatusConstant.R100_GET_BUI_HEYA_SHUKEI_KIKAKU.FAIL);

            // The request object itself is the response; callers must read the status to know
            // whether its two lists are valid.
            return this.returnResponse<WsQueryBuiBetsuHeyaShukeiKikaku>(ws);
        }

        /// <summary>
        /// 科目別－回別集計を取得
        /// </summary>
        /// <param name="ws">WSクエリ物件基本情報</param>
        /// <returns>科目別－回別集計情報リスト</returns>
        public IEnumerable<UdtKamokuBetsuShukeiInf> GetKamokuBetsuKaiShukei(WsQueryBukenBase ws)
        {
            // No parameters are set, so only the connection fields and BukenName affect what this
            // procedure returns.
            using (var access = this.getDataBaseAccess(typeof(ProcedureConstant.ReadKamokuBetsuKaiBetsuShukeiList).Name, ws.DBConnection.InstanceName, ws.DBConnection.UserName, ws.DBConnection.Password, ws.BukenName))
            {
                var response = access.ExecProcedure<UdtKamokuBetsuShukeiInf>();

                if (access.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    this.setStatus(ServiceStatusConstant.R100_GET_KAMOKU_KAI_SHUKEI.SUCCESS);

                    return this.returnResponse<IEnumerable<UdtKamokuBetsuShukeiInf>>(response);
                }
                else
                {
                    this.setStatus(ServiceStatusConstant.R100_GET_KAMOKU_KAI_SHUKEI.FAIL);

                    // On failure the caller gets null rather than an empty sequence.
                    return this.returnResponse<IEnumerable<UdtKamokuBetsuShukeiInf>>(null);
                }
            }
        }

        /// <summary>
        /// 科目別集計データ取得
        /// </summary>
        /// <param name="ws">WSクエリ物件基本情報</param>
        /// <returns>科目別集計情報リスト</returns>
        public IEnumerable<UdtKamokuBetsuShukeiInf> GetKamokubetsuData(WsQueryBukenBase ws)
        {
            using (var access = this.getDataBaseAccess(typeof(ProcedureConstant.ReadKamokuBetsuShukeiList).Name, ws.DBConnection.InstanceName, ws.DBConnection.UserName, ws.DBConnection.Password, ws.BukenName))
            {
                // SHORI_KBN is fixed at 1 and the six SHUKEI_CD_KBN parameters are always SQL
                // NULL. As a result, every call sends the same arguments regardless of ws beyond
                // its connection fields.
                access.SetParam("SHORI_KBN", System.Data.SqlDbType.Int, 1);
                access.SetParam("SHUKEI_CD_KBN_1", System.Data.SqlDbType.Int, null);
                access.SetParam("SHUKEI_CD_KBN_2", System.Data.SqlDbType.Int, null);
                access.SetParam("SHUKEI_CD_KBN_3", System.Data.SqlDbType.Int, null);
                access.SetParam("SHUKEI_CD_KBN_4", System.Data.SqlDbType.Int, null);
                access.SetParam("SHUKEI_CD_KBN_5", System.Data.SqlDbType.Int, null);
                access.SetParam("SHUKEI_CD_KBN_6", System.Data.SqlDbType.Int, null);

                var response = access.ExecProcedure<UdtKamokuBetsuShukeiInf>();

                if (access.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    this.setStatus(ServiceStatusConstant.R100_GET_KAMOKU_SHUKEI_DATA.SUCCESS);

                    return this.returnResponse<IEnumerable<UdtKamokuBetsuShukeiInf>>(response);
                }
                else
                {
                    this.setStatus(ServiceStatusConstant.R100_GET_KAMOKU_SHUKEI_DATA.FAIL);

                    // As in GetKamokuBetsuKaiShukei, any rows read are discarded on failure and
                    // null is returned.
                    return this.returnResponse<IEnumerable<UdtKamokuBetsuShukeiInf>>(null);
                }
            }
        }
    }
}
