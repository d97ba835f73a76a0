/*
 * Serves one set of master records through two service calls: a read that returns every row from a
 * stored procedure, and a write that sends the caller's rows to another procedure as a
 * table-valued parameter. Each call opens its own database access with connection details carried
 * in the request, sets a service status from the procedure's return value, and returns its result
 * through returnResponse. Reference-mode servers skip the write entirely.
 */
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using SYMETEC_SERVER_LIB.Constant;
using K_FN_COMMON_LIB.DataObject.WebService;
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.Constant;
using K_FN_SERVER.Base;
using SYMETEC_COMMON_LIB.Utility;
using SYMETEC_SERVER_LIB.DataBase;
using K_FN_SERVER_LIB.Constant.Procedure;

namespace K_FN_SERVER
{
    /// <summary>
    /// 学習マスタ情報
    /// </summary>
    public class S190_GakushuMaster : KFnServiceBase, IS190_GakushuMaster
    {
        /// <summary>
        /// 学習マスタ情報を取得
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public IEnumerable<UdtMstGakushuInf> GetGakushuMasterInf(WsQueryBukenBase query)
        {
            // A SqlException leaves the method without any status being set.
            try
            {
                //パラメータ作成
                using (DataBaseAccess dba = getDataBaseAccess(typeof(ProcedureConstant.ReadGakushuMasterList).Name,
                                                              query.DBConnection.InstanceName,
                                                              query.DBConnection.UserName,
                                                              query.DBConnection.Password))
                {
                    //実行
                    IEnumerable<UdtMstGakushuInf> ret = dba.ExecProcedure<UdtMstGakushuInf>();

                    //サービスステータス設定
                    if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.HAS)
                    {
                        // The procedure's return value alone picks the status; the returned rows
                        // are not counted.
                        setStatus(ServiceStatusConstant.S190_GET_GAKUSHU_MST_INF.HAS_GAKUSHU_MST_INF);
                    }
                    else
                    {
                        // Any return value other than HAS, including an empty result, gives the
                        // EMP status, and ret is still returned.
                        setStatus(ServiceStatusConstant.S190_GET_GAKUSHU_MST_INF.EMP_GAKUSHU_MST_INF);
                    }

                    return returnResponse(ret);
                }
            }
            catch (SqlException ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 学習マスタ情報を登録する
        /// </summary>
        /// <param name="gakushuMst"></param>
        /// <returns></returns>
        public bool WriteGakushuMasterInf(WsGakushuMasterInf gakushuMst)
        {
            // Starts false so that the reference-mode exit reports that nothing was written.
            bool ret = false;

            //参照モードの場合はここで終了
            if (gakushuMst.DBConnection.IsReferenceModeServer)
            {
                // Reference mode gives status OK but returns false, and the database is never
                // opened.
                setStatus(ServiceStatusConstant.S190_SET_GAKUSHU_MST_INF.OK);
                return returnResponse(ret);
            }

            try
            {
                //パラメータ作成
                using (DataBaseAccess dba = getDataBaseAccess(typeof(ProcedureConstant.WriteGakushuMaster).Name,
                                                              gakushuMst.DBConnection.InstanceName,
                                                              gakushuMst.DBConnection.UserName,
                                                              gakushuMst.DBConnection.Password))
                {
                    //パラメータ設定
                    dba.SetParam("SHORI_KBN", SqlDbType.Int, gakushuMst.ShoriKbn); //処理区分
                    // List2DataTable turns the record list into a DataTable so it can be passed as
                    // a Structured parameter.
                    dba.SetParam("UdtMstGakushuInf", SqlDbType.Structured, DataObjectUtility.List2DataTable(gakushuMst.GakushuMasterInf)); //テーブル型変数

                    // Only the procedure's return value is read afterwards; no result rows are
                    // used.
                    dba.ExecProcedure();

                    //サービスステータス設定
                    if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.HAS)
                    {
                        // In this write, HAS means failure, which is the reverse of its meaning in
                        // the read.
                        ret = false;
                        setStatus(ServiceStatusConstant.S190_SET_GAKUSHU_MST_INF.NG);
                        return returnResponse(ret);
                    }
                    else
                    {
                        ret = true;
                    }

                    setStatus(ServiceStatusConstant.S190_SET_GAKUSHU_MST_INF.OK);
                    return returnResponse(ret);
                }
            }
            catch (SqlException ex)
            {
                // Failures are passed on to the caller unchanged, and no status is set for them.
                throw ex;
            }
        }
    }
}
