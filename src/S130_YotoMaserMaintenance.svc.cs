/*
 * Reads and writes the usage master through two stored procedures whose names come from
 * ProcedureConstant nested types, opened with the instance, user and password on the request. The
 * read returns rows from the procedure, and the write sends the submitted list as a single
 * table-valued parameter. Each path records an S130_YOTO status before returning through
 * returnResponse. A reference-mode connection short-circuits the write. Exceptions are caught and
 * mapped to failure statuses rather than propagated.
 */
using K_FN_COMMON_LIB.Constant;
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.DataObject.WebService;
using K_FN_SERVER.Base;
using K_FN_SERVER_LIB.Constant.Procedure;
using SYMETEC_SERVER_LIB.DataBase;
using SYMETEC_COMMON_LIB.Utility;
using System.Collections.Generic;
using System.Data;

namespace K_FN_SERVER
{
    public class S130_YotoMaserMaintenance : KFnServiceBase, IS130_YotoMaserMaintenance
    {
        /// <summary>
        /// 物件一覧の用途マスタ情報を取得します。
        /// </summary>
        /// <returns>用途マスタ情報リスト</returns>
        public IEnumerable<UdtMstYotoInf> GetYotoList(WsQueryBukenBase BukenBase)
        {
            // Pre-filled with an empty list so an exception before ExecProcedure returns still
            // yields an empty collection rather than null.
            IEnumerable<UdtMstYotoInf> returnData = new List<UdtMstYotoInf>();

            try
            {
                // Only four connection arguments are passed here; no BukenName is supplied, unlike
                // the unit master read.
                using (DataBaseAccess dbAccess = this.getDataBaseAccess(
                                                            typeof(ProcedureConstant.ReadYotoMasterList).Name,
                                                            BukenBase.DBConnection.InstanceName,
                                                            BukenBase.DBConnection.UserName,
                                                            BukenBase.DBConnection.Password))
                {
                    // Rows are returned to the caller whatever the return value; the check below
                    // only chooses the status, with ERROR_NOT_EXISTS as the sole not-found case.
                    returnData = dbAccess.ExecProcedure<UdtMstYotoInf>();

                    // データ有無判定
                    if (dbAccess.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.ERROR_NOT_EXISTS)
                    {
                        this.setStatus(ServiceStatusConstant.S130_YOTO.READ_NOTFOUND_DATA);
                    }
                    else
                    {
                        this.setStatus(ServiceStatusConstant.S130_YOTO.COMPLETE_READ_DATA);

                    }
                }

            }
            catch
            {
                // Any exception is reported as not found, the same status as an empty table.
                this.setStatus(ServiceStatusConstant.S130_YOTO.READ_NOTFOUND_DATA);
            }

            return this.returnResponse(returnData);
        }

        /// <summary>
        /// 物件一覧の用途マスタを書き込みます。
        /// </summary>
        /// <param name="yotoMasterInf">更新する用途マスタ情報</param>
        public bool WriteYotoList(WsYotoMasterInf yotoMasterInf)
        {
            // 参照用サーバーのため処理終了
            if (yotoMasterInf.DBConnection.IsReferenceModeServer)
            {
                // Nothing is written on a reference-mode server, but the result is still true with
                // a completed-write status.
                this.setStatus(ServiceStatusConstant.S130_YOTO.COMPLETE_WRITE_DATA);
                return this.returnResponse(true);
            }
            // プロシージャ戻り値
            bool ret = false;

            try
            {
                // The submitted list becomes one DataTable via List2DataTable and is bound as the
                // Structured parameter UdtMstYotoInf, the name under which the procedure receives
                // the table.
                using (DataBaseAccess dbAccess = this.getDataBaseAccess(typeof(ProcedureConstant.WriteYotoMaster).Name,
                                                                        yotoMasterInf.DBConnection.InstanceName,
                                                                        yotoMasterInf.DBConnection.UserName,
                                                                        yotoMasterInf.DBConnection.Password))
                {
                    #region プロシージャ用のパラメータを追加
                    // 用途マスタ情報
                    dbAccess.SetParam(
                        "UdtMstYotoInf",
                        SqlDbType.Structured,
                        DataObjectUtility.List2DataTable(yotoMasterInf.YotoMasterInf));
                    #endregion

                    dbAccess.ExecProcedure();

                    // 更新データ有無判定
                    if (dbAccess.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.ERROR_NOT_EXISTS)
                    {
                        // データが存在しない場合はfalseを返却
                        ret = false;
                        this.setStatus(ServiceStatusConstant.S130_YOTO.NOTTREE_WRITE_DATA);
                        return this.returnResponse(ret);
                    }
                    else
                    {
                        ret = true;
                        this.setStatus(ServiceStatusConstant.S130_YOTO.COMPLETE_WRITE_DATA);
                        return this.returnResponse(ret);
                    }
                }

            }
            catch
            {
                ret = false;
                // Every exception, from connecting through executing, ends as false with
                // NOTTREE_WRITE_DATA.
                this.setStatus(ServiceStatusConstant.S130_YOTO.NOTTREE_WRITE_DATA);
                return this.returnResponse(ret);
            }
        }
    }
}
