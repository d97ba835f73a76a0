/*
 * Collects one room's finish data with three read procedures on the request's database. The first
 * reads area rows keyed by the first room key's type flag and room number. The next two read
 * detail rows and planned rows, each keyed by the full room-key list as a table-valued parameter.
 * Each list is written into the response as soon as it is read, so a later failure does not remove
 * earlier lists. A shared flag is cleared by any non-SUCCESS return value, all three procedures
 * still run, and the flag picks the final status. Exceptions are rethrown, so returnResponse is
 * then never reached.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using SYMETEC_COMMON_LIB.Utility;
using SYMETEC_SERVER_LIB.DataBase;
using K_FN_COMMON_LIB.Constant;
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.DataObject.WebService;
using K_FN_SERVER_LIB.Constant.Procedure;
using K_FN_SERVER.Base;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
namespace K_FN_SERVER
{
    /// <summary>
    /// 一室詳細内容のデータを取得する
    /// </summary>
    /// <remarks>作成: 2014/01/16</remarks>
    public partial class G100_IshitsuShukei : KFnServiceBase, IG100_IshitsuShukei
    {
        #region GetShiageHiroiData 一室詳細内容のデータを取得する
        /// <summary>
        /// RoomKey must hold at least one element, because First() throws on an empty list before
        /// the first procedure runs.
        /// </summary>
        public WsQueryOneRoomSummaryInfoResult GetShiageHiroiData(WsQueryOneRoomSummaryInfo oneRoomSummary)
        {
            // The lists are filled in one by one below and are returned even when the status is
            // error.
            var response = new WsQueryOneRoomSummaryInfoResult();       // 返却用

            // Cleared by any non-SUCCESS return value and never set back to true.
            var isNormalEnd = true;                 // 正常終了かどうか

            // The catch below only rethrows, so an exception leaves no status set by this method.
            try
            {
                //---------------------------------------------------------------
                // 仕上面積情報取得
                //---------------------------------------------------------------
                using (var dba =
                    this.getDataBaseAccess(
                        typeof(ProcedureConstant.ReadIshitsuShukeiTotalList).Name,
                        oneRoomSummary.DBConnection.InstanceName,
                        oneRoomSummary.DBConnection.UserName,
                        oneRoomSummary.DBConnection.Password,
                        oneRoomSummary.BukenName))
                {
                    // パラメータ設定
                    dba.SetParam("TYPE_BETSU_FLG", System.Data.SqlDbType.Bit, oneRoomSummary.RoomKey.First().TYPE_BETSU_FLG);
                    // Only the first key is used here. With keys A and B, only A's flag and room
                    // number reach this procedure, while the next two procedures receive both A
                    // and B.
                    dba.SetParam("SHIAGE_HEYA_NO", System.Data.SqlDbType.Int, oneRoomSummary.RoomKey.First().SHIAGE_HEYA_NO);

                    // プロシージャ実行
                    response.HiroiList = dba.ExecProcedure<UdtShiageHiroiInf>();

                    // 情報取得状態判断
                    if (dba.ReturnValue != SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.SUCCESS)
                    {
                        // The method does not return here, so the detail and planned reads still
                        // run.
                        isNormalEnd = false;
                    }

                    // SHIAGE_CDを文字順SHIAGE_CDに設定する
                    if (response.HiroiList != null)
                    {
                        // This runs after the return value check, so rows are rewritten even when
                        // the read was marked as failed.
                        foreach (var hiroi in response.HiroiList)
                        {
                            // Each row's SHIAGE_CD_MOJIJUN is given the same value as its
                            // SHIAGE_CD.
                            hiroi.SHIAGE_CD_MOJIJUN = hiroi.SHIAGE_CD;
                        }
                    }
                }

                //---------------------------------------------------------------
                // 仕上明細情報取得
                //---------------------------------------------------------------
                using (var dba =
                    this.getDataBaseAccess(
                        typeof(ProcedureConstant.ReadShiageListB1).Name,
                        oneRoomSummary.DBConnection.InstanceName,
                        oneRoomSummary.DBConnection.UserName,
                        oneRoomSummary.DBConnection.Password,
                        oneRoomSummary.BukenName))
                {
                    // パラメータ設定
                    dba.SetParam("UdtShiageHeyaKeyInf", System.Data.SqlDbType.Structured, oneRoomSummary.RoomKey.List2DataTable());

                    // プロシージャ実行
                    response.ShiageList = dba.ExecProcedure<UdtShiageListInf>();

                    // 情報取得状態判断
                    if (dba.ReturnValue != SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.SUCCESS)
                    {
                        // This failure also leaves ShiageList in the response as read.
                        isNormalEnd = false;
                    }
                }

                //---------------------------------------------------------------
                // 仕上計算式情報取得
                //---------------------------------------------------------------
                using (var dba =
                    this.getDataBaseAccess(
                        typeof(ProcedureConstant.ReadShiageListB2).Name,
                        oneRoomSummary.DBConnection.InstanceName,
                        oneRoomSummary.DBConnection.UserName,
                        oneRoomSummary.DBConnection.Password,
                        oneRoomSummary.BukenName))
                {
                    // パラメータ設定
                    dba.SetParam("UdtShiageHeyaKeyInf", System.Data.SqlDbType.Structured, oneRoomSummary.RoomKey.List2DataTable());

                    // プロシージャ実行
                    response.KikakuList = dba.ExecProcedure<UdtShiageListKikakuInf>();

                    // 情報取得状態判断
                    if (dba.ReturnValue != SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.SUCCESS)
                    {
                        // After this check, isNormalEnd reflects all three reads.
                        isNormalEnd = false;
                    }
                }

                // 仕上検索取得状態判断
                if (isNormalEnd)
                {
                    // Normal end only when all three return values were SUCCESS.
                    this.setStatus(ServiceStatusConstant.G100_GET_ISHITSU_SHIAGE_DATA.NORMAL_END);
                }
                else
                {
                    // The response still carries all three lists that were read.
                    this.setStatus(ServiceStatusConstant.G100_GET_ISHITSU_SHIAGE_DATA.ERROR);
                }
            }
            catch (Exception)
            {
                // throw; rethrows the exception and keeps its original stack trace.
                throw;
            }

            // This is reached only when no exception occurred.
            return this.returnResponse(response);
        }
        #endregion
    }
}
