/*
 * Reads the four outline-drawing master tables separately and writes them back together. Each read
 * opens its own connection through getDataBaseAccess, using a ProcedureConstant type name and the
 * request's instance, user and password. Each read returns the rows from ExecProcedure whatever
 * the outcome, and records a status chosen by whether the procedure returned SUCCESS. The write
 * converts all four lists to DataTables and binds them as Structured parameters on a single
 * procedure call. Its boolean result depends only on that call's return value, and it sets no
 * status. A reference-mode connection makes the write return true without touching the database.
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
    /// <summary>
    /// Service for the outline-drawing master: four reads and one write that sends four tables
    /// together. These methods have no catch, so exceptions from the
    /// connection or procedure leave the method.
    /// </summary>
    public class S170_SugatazuMasterMaintenance : KFnServiceBase, IS170_SugatazuMasterMaintenance
    {
        /// <summary>
        /// 姿図本体マスタ情報を取得します。
        /// </summary>
        /// <param name="wsBukenBase">物件情報</param>
        /// <returns>姿図本体マスタ情報リスト</returns>
        public IEnumerable<UdtMstSugatazuHontaiInf> GetSugatazuHontaiInf(WsQueryBukenBase wsBukenBase)
        {
            // returnResponse is evaluated inside the using block, so the connection is disposed
            // only after the response has been built.
            using (DataBaseAccess dbAccess = this.getDataBaseAccess(typeof(ProcedureConstant.ReadSugataZuMasterHontaiList).Name,
                                                                    wsBukenBase.DBConnection.InstanceName,
                                                                    wsBukenBase.DBConnection.UserName,
                                                                    wsBukenBase.DBConnection.Password))
            {
                var rec = dbAccess.ExecProcedure<UdtMstSugatazuHontaiInf>();

                // プロシージャ戻り値 == 0 : 正常
                if (dbAccess.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    this.setStatus(ServiceStatusConstant.S170_SUGATAZU_MASTER_MAINTENANCE.COMPLETE_READ_DATA);
                }
                else
                {
                    this.setStatus(ServiceStatusConstant.S170_SUGATAZU_MASTER_MAINTENANCE.READ_NOTFOUND_DATA);
                }

                // rec is returned in both branches; the status, not the collection, tells the
                // caller whether the read succeeded.
                return this.returnResponse(rec);
            }
        }

        /// <summary>
        /// 姿図本体規格マスタ情報を取得します。
        /// </summary>
        /// <param name="wsBukenBase">物件情報</param>
        /// <returns>姿図本体規格マスタ情報リスト</returns>
        public IEnumerable<UdtMstSugatazuHontaiKikakuInf> GetSugatazuHontaiKikakuInf(WsQueryBukenBase wsBukenBase)
        {
            using (DataBaseAccess dbAccess = this.getDataBaseAccess(typeof(ProcedureConstant.ReadSugataZuMasterHontaiKikakuList).Name,
                                                                    wsBukenBase.DBConnection.InstanceName,
                                                                    wsBukenBase.DBConnection.UserName,
                                                                    wsBukenBase.DBConnection.Password))
            {
                // Same flow as GetSugatazuHontaiInf, but against the body-specification procedure
                // and row type.
                var rec = dbAccess.ExecProcedure<UdtMstSugatazuHontaiKikakuInf>();

                // プロシージャ戻り値 == 0 : 正常
                if (dbAccess.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    this.setStatus(ServiceStatusConstant.S170_SUGATAZU_MASTER_MAINTENANCE.COMPLETE_READ_DATA);
                }
                else
                {
                    this.setStatus(ServiceStatusConstant.S170_SUGATAZU_MASTER_MAINTENANCE.READ_NOTFOUND_DATA);
                }

                return this.returnResponse(rec);
            }
        }

        /// <summary>
        /// 姿図廻りマスタ情報を取得します。
        /// </summary>
        /// <param name="wsBukenBase">物件情報</param>
        /// <returns>姿図廻りマスタ情報リスト</returns>
        public IEnumerable<UdtMstSugatazuMawariInf> GetSugatazuMawariInf(WsQueryBukenBase wsBukenBase)
        {
            // Same pattern for the surrounding-parts procedure, with its own connection opened and
            // disposed for this one read.
            using (DataBaseAccess dbAccess = this.getDataBaseAccess(typeof(ProcedureConstant.ReadSugataZuMasterMawariList).Name,
                                                                    wsBukenBase.DBConnection.InstanceName,
                                                                    wsBukenBase.DBConnection.UserName,
                                                                    wsBukenBase.DBConnection.Password))
            {
                var rec = dbAccess.ExecProcedure<UdtMstSugatazuMawariInf>();

                // プロシージャ戻り値 == 0 : 正常
                if (dbAccess.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    this.setStatus(ServiceStatusConstant.S170_SUGATAZU_MASTER_MAINTENANCE.COMPLETE_READ_DATA);
                }
                else
                {
                    this.setStatus(ServiceStatusConstant.S170_SUGATAZU_MASTER_MAINTENANCE.READ_NOTFOUND_DATA);
                }

                return this.returnResponse(rec);
            }
        }

        /// <summary>
        /// 姿図廻り規格マスタ情報を取得します。
        /// </summary>
        /// <param name="wsBukenBase">物件情報</param>
        /// <returns>姿図廻り規格マスタ情報リスト</returns>
        public IEnumerable<UdtMstSugatazuMawariKikakuInf> GetSugatazuMawariKikakuInf(WsQueryBukenBase wsBukenBase)
        {
            using (DataBaseAccess dbAccess = this.getDataBaseAccess(typeof(ProcedureConstant.ReadSugataZuMasterMawariKikakuList).Name,
                                                                    wsBukenBase.DBConnection.InstanceName,
                                                                    wsBukenBase.DBConnection.UserName,
                                                                    wsBukenBase.DBConnection.Password))
            {
                // Rows are returned even when the return value is nonzero; only the status differs
                // between the two branches.
                var rec = dbAccess.ExecProcedure<UdtMstSugatazuMawariKikakuInf>();

                // プロシージャ戻り値 == 0 : 正常
                if (dbAccess.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    this.setStatus(ServiceStatusConstant.S170_SUGATAZU_MASTER_MAINTENANCE.COMPLETE_READ_DATA);
                }
                else
                {
                    this.setStatus(ServiceStatusConstant.S170_SUGATAZU_MASTER_MAINTENANCE.READ_NOTFOUND_DATA);
                }

                return this.returnResponse(rec);
            }
        }

        /// <summary>
        /// 姿図マスタ情報の書き込み処理を行うメソッドです。
        /// </summary>
        /// <param name="wsSugatazuMasterInf">姿図マスタ情報</param>
        /// <returns>書き込み結果</returns>
        public bool WriteSugatazuMasterInf(WsSugatazuMasterInf wsSugatazuMasterInf)
        {
            #region 参照用接続情報の場合は処理終了
            if (wsSugatazuMasterInf.DBConnection.IsReferenceModeServer)
            {
                // Unlike the other masters' write methods, this early return sets no status before
                // reporting true.
                return this.returnResponse(true);
            }
            #endregion

            // This write is not wrapped in a try block, so failures in List2DataTable, SetParam or
            // ExecProcedure reach the caller as exceptions instead of false.
            using (DataBaseAccess dbAccess = this.getDataBaseAccess(typeof(ProcedureConstant.WriteSugataZuMaster).Name,
                                                                    wsSugatazuMasterInf.DBConnection.InstanceName,
                                                                    wsSugatazuMasterInf.DBConnection.UserName,
                                                                    wsSugatazuMasterInf.DBConnection.Password))
            {
                #region プロシージャ用のパラメータを追加
                // All four tables are bound before the single ExecProcedure call, so the procedure
                // receives every table in the same execution.
                dbAccess.SetParam("UdtMstSugatazuHontaiInf", SqlDbType.Structured, DataObjectUtility.List2DataTable(wsSugatazuMasterInf.SugatazuHontaiInf));
                dbAccess.SetParam("UdtMstSugatazuMawariInf", SqlDbType.Structured, DataObjectUtility.List2DataTable(wsSugatazuMasterInf.SugatazuMawariInf));
                dbAccess.SetParam("UdtMstSugatazuHontaiKikakuInf", SqlDbType.Structured, DataObjectUtility.List2DataTable(wsSugatazuMasterInf.SugatazuHontaiKikakuInf));
                dbAccess.SetParam("UdtMstSugatazuMawariKikakuInf", SqlDbType.Structured, DataObjectUtility.List2DataTable(wsSugatazuMasterInf.SugatazuMawariKikakuInf));
                #endregion

                dbAccess.ExecProcedure();

                // true is returned only for SUCCESS; every other return value gives false, and
                // neither branch sets a status.
                if (dbAccess.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    return this.returnResponse(true);
                }
                else
                {
                    return this.returnResponse(false);
                }
            }
        }
    }
}
