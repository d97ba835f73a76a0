/*
 * Reads and writes the unit master for a BukenBase request through two stored procedures. Each
 * procedure is opened by getDataBaseAccess using the name of a ProcedureConstant nested type and
 * the connection details carried on the request. GetTaniList hands back the rows read, and
 * WriteTaniList sends the whole list in one call and returns whether the procedure found rows to
 * update. Both methods record an S120_TANI status on the base class before passing their result
 * through returnResponse. Both also turn any exception into a not-found or not-written status
 * instead of letting it propagate.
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
    public class S120_TaniMaserMaintenance : KFnServiceBase, IS120_TaniMaserMaintenance
    {
        /// <summary>
        /// 物件一覧の単位マスタ情報を取得します。
        /// </summary>
        /// <returns>単位マスタ情報リスト</returns>
        public IEnumerable<UdtMstTaniInf> GetTaniList(WsQueryBukenBase BukenBase)
        {
            // Starts as an empty list so the caller still receives an empty collection, not null,
            // when opening the connection or running the procedure throws.
            IEnumerable<UdtMstTaniInf> returnData = new List<UdtMstTaniInf>();

            try
            {
                // Unlike the other master services here, this call also passes BukenName as a
                // fifth argument.
                using (DataBaseAccess dbAccess = this.getDataBaseAccess(
                                                            typeof(ProcedureConstant.ReadTaniMasterList).Name,
                                                            BukenBase.DBConnection.InstanceName,
                                                            BukenBase.DBConnection.UserName,
                                                            BukenBase.DBConnection.Password,
                                                            BukenBase.BukenName))
                {
                    // Only ERROR_NOT_EXISTS marks the read as not found; every other return value
                    // is reported as a completed read with whatever rows came back.
                    returnData = dbAccess.ExecProcedure<UdtMstTaniInf>();

                    // データ有無判定
                    if (dbAccess.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.ERROR_NOT_EXISTS)
                    {
                        this.setStatus(ServiceStatusConstant.S120_TANI.READ_NOTFOUND_DATA);
                    }
                    else
                    {
                        this.setStatus(ServiceStatusConstant.S120_TANI.COMPLETE_READ_DATA);

                    }
                }

            }
            catch
            {
                // An exception gets the same status as an empty result, and returnData is still
                // the empty list unless ExecProcedure had already returned.
                this.setStatus(ServiceStatusConstant.S120_TANI.READ_NOTFOUND_DATA);
            }

            return this.returnResponse(returnData);
        }

        /// <summary>
        /// 物件一覧の単位マスタを書き込みます。
        /// </summary>
        /// <param name="taniMasterInf">更新する単位マスタ情報</param>
        public bool WriteTaniList(WsTaniMasterInf taniMasterInf)
        {
            // 参照用サーバーは更新処理出来ないため処理を終了
            if (taniMasterInf.DBConnection.IsReferenceModeServer)
            {
                // A reference-mode connection never reaches the database yet reports
                // COMPLETE_WRITE_DATA and true, so the caller cannot tell this from a real update.
                this.setStatus(ServiceStatusConstant.S120_TANI.COMPLETE_WRITE_DATA);
                return this.returnResponse(true);
            }

            // プロシージャ戻り値
            bool ret = false;

            try
            {
                // The whole list, converted by List2DataTable, goes to the procedure as one
                // Structured (table-valued) parameter named UdtMstTaniInf, so all rows travel in a
                // single call.
                using (DataBaseAccess dbAccess = this.getDataBaseAccess(typeof(ProcedureConstant.WriteTaniMaster).Name,
                                                                        taniMasterInf.DBConnection.InstanceName,
                                                                        taniMasterInf.DBConnection.UserName,
                                                                        taniMasterInf.DBConnection.Password,
                                                                        taniMasterInf.BukenName))
                {
                    #region プロシージャ用のパラメータを追加
                    // 単位マスタ情報
                    dbAccess.SetParam(
                        "UdtMstTaniInf",
                        SqlDbType.Structured,
                        DataObjectUtility.List2DataTable(taniMasterInf.TaniMasterInf));
                    #endregion

                    // Afterwards ERROR_NOT_EXISTS yields false with NOTTREE_WRITE_DATA, and any
                    // other return value yields true with COMPLETE_WRITE_DATA.
                    dbAccess.ExecProcedure();

                    // 更新データ有無判定
                    if (dbAccess.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.ERROR_NOT_EXISTS)
                    {
                        // データが存在しない場合はfalseを返却
                        ret = false;
                        this.setStatus(ServiceStatusConstant.S120_TANI.NOTTREE_WRITE_DATA);
                        return this.returnResponse(ret);
                    }
                    else
                    {
                        ret = true;
                        this.setStatus(ServiceStatusConstant.S120_TANI.COMPLETE_WRITE_DATA);
                        return this.returnResponse(ret);
                    }
                }

            }
            catch
            {
                ret = false;
                // A failure while connecting, converting the list or executing is reported exactly
                // like the not-exists case: false with NOTTREE_WRITE_DATA.
                this.setStatus(ServiceStatusConstant.S120_TANI.NOTTREE_WRITE_DATA);
                return this.returnResponse(ret);
            }
        }
    }
}
