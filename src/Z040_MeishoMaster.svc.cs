/*
 * Nine service methods each import one category of name-master rows into a database through a
 * stored procedure and report the outcome both as a bool and as a status code. Every method
 * follows the same path: if the request's connection is flagged as reference mode, it reports
 * success and stops; otherwise it opens its own DataBaseAccess from the request's instance name,
 * user name and password, sets a processing-division int, a master database name and a
 * table-valued list of rows, runs the procedure and maps its return value onto SUCCESSED or
 * FAILED. The methods share no state of their own, only the KFnServiceBase helpers, so they can be
 * called in any order. Within a method, the parameters must be set before ExecProcedure, and
 * ReturnValue is read only after it.
 */
using System.Data;
using System.ServiceModel;
using System.ServiceModel.Web;
using SYMETEC_SERVER_LIB.Constant;
using SYMETEC_SERVER_LIB.DataBase;
using SYMETEC_COMMON_LIB.Utility;
using K_FN_COMMON_LIB.Constant;
using K_FN_COMMON_LIB.DataObject.WebService;
using K_FN_SERVER.Base;
using K_FN_SERVER_LIB.Constant.Procedure;

namespace K_FN_SERVER
{
    /// <summary>
    /// Z040_MeishoMaster(名称マスタ情報取込)
    /// </summary>
    public class Z040_MeishoMaster : KFnServiceBase, IZ040_MeishoMaster
    {
        /// <summary>
        /// 名称マスタ情報[種目]
        /// </summary>
        /// <param name="shumokuNm">種目名称マスタ情報取込</param>
        /// <returns></returns>
        public bool WriteShumokuMeishoList(WsMstShumokuNmInf shumokuNm)
        {
            // 参照モードサーバの場合
            if (shumokuNm.DBConnection.IsReferenceModeServer == true)
            {
                // On a reference-mode server the method reports SUCCESSED without opening a
                // connection or reading ShumokuNmInf, so nothing is written.
                this.setStatus(ServiceStatusConstant.Z040_WRITE_SHUMOKU_INF.SUCCESSED);
                // The early exit still goes through returnResponse, so the caller gets true by the
                // same route as a real success.
                return this.returnResponse<bool>(true);
            }
            // This starts as false and is set to true only after the procedure returns SUCCESS. Any
            // exception thrown before that point leaves the result false.
            bool retResult = false;
            // The reference-mode check above sits outside this try, so a null request or null
            // DBConnection throws to the caller instead of ending as a FAILED status.
            try
            {
                /* 種目マスタ追加処理 */
                using (DataBaseAccess dba = this.getDataBaseAccess(typeof(ProcedureConstant.WriteShumokuMeisho).Name, shumokuNm.DBConnection.InstanceName, shumokuNm.DBConnection.UserName, shumokuNm.DBConnection.Password))
                {
                    // プロシージャパラメータ設定
                    dba.SetParam("SHORI_KBN", SqlDbType.Int, shumokuNm.ShoriKbn);
                    // MEISHO_MST_DB carries the master database name as VarChar next to the int
                    // SHORI_KBN; neither value is checked here, so the procedure sees them exactly
                    // as the client sent them.
                    dba.SetParam("MEISHO_MST_DB", SqlDbType.VarChar, shumokuNm.MeishoMasterName);
                    // Structured is the ADO.NET type for a table-valued parameter; List2DataTable
                    // turns the ShumokuNmInf list into a DataTable, and SQL Server matches its
                    // columns to the table type by position. Because this runs inside the try, a
                    // conversion failure also ends as FAILED.
                    dba.SetParam("UdtMstShumokuNmInf", SqlDbType.Structured, DataObjectUtility.List2DataTable(shumokuNm.ShumokuNmInf));
                    // プロシージャ実行
                    dba.ExecProcedure();
                    // Only the exact SUCCESS return value counts as success. Every other return code
                    // from the procedure is reported as FAILED, with no detail about which code it
                    // was.
                    if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                    {
                        // The bool is set before the status, so both agree on the success path.
                        retResult = true;
                        // SUCCESSED is set only from a real procedure result or from the
                        // reference-mode exit.
                        this.setStatus(ServiceStatusConstant.Z040_WRITE_SHUMOKU_INF.SUCCESSED);
                    }
                    else
                    {
                        // Any return code that differs from SUCCESS lands here, and the connection
                        // is still disposed when the using block ends.
                        this.setStatus(ServiceStatusConstant.Z040_WRITE_SHUMOKU_INF.FAILED);
                    }
                }
            }
            catch
            {
                // The bare catch swallows the exception and does not rethrow. Failures while
                // opening the connection, converting the list, setting parameters, executing or
                // disposing all reach the caller as false plus FAILED, with the exception itself
                // discarded.
                this.setStatus(ServiceStatusConstant.Z040_WRITE_SHUMOKU_INF.FAILED);
            }
            // This is the only exit for the non-reference path, so the caller always gets a bool
            // here rather than an exception.
            return this.returnResponse<bool>(retResult);
        }
        
        /// <summary>
        /// 名称マスタ情報[科目]
        /// </summary>
        /// <param name="kamokuNm">科目名称マスタ情報取込</param>
        /// <returns></returns>
        public bool WriteKamokuMeishoList(WsMstKamokuNmInf kamokuNm)
        {
            // 参照モードサーバの場合
            if (kamokuNm.DBConnection.IsReferenceModeServer == true)
            {
                // Same shortcut as the other methods, using the KAMOKU status group: true and
                // SUCCESSED with no database work.
                this.setStatus(ServiceStatusConstant.Z040_WRITE_KAMOKU_INF.SUCCESSED);
                // KamokuNmInf is neither converted nor sent on this path.
                return this.returnResponse<bool>(true);
            }
            // Flips to true only inside the SUCCESS branch below; a failure anywhere in the try
            // leaves it false.
            bool retResult = false;
            // The connection is opened with the name of the WriteKamokuMeisho nested type as its
            // first argument; typeof(...).Name yields just that simple name, "WriteKamokuMeisho".
            try
            {
                /* 科目マスタ追加処理 */
                using (DataBaseAccess dba = this.getDataBaseAccess(typeof(ProcedureConstant.WriteKamokuMeisho).Name, kamokuNm.DBConnection.InstanceName, kamokuNm.DBConnection.UserName, kamokuNm.DBConnection.Password))
                {
                    // プロシージャパラメータ設定
                    dba.SetParam("SHORI_KBN", SqlDbType.Int, kamokuNm.ShoriKbn);
                    // Parameter names are plain strings and must match the procedure's parameter
                    // names exactly; the same three names are used in every method except the
                    // table parameter.
                    dba.SetParam("MEISHO_MST_DB", SqlDbType.VarChar, kamokuNm.MeishoMasterName);
                    // The table parameter is named UdtMstKamokuNmInf, and the list is converted
                    // the same way as in the Shumoku method.
                    dba.SetParam("UdtMstKamokuNmInf", SqlDbType.Structured, DataObjectUtility.List2DataTable(kamokuNm.KamokuNmInf));
                    // プロシージャ実行
                    dba.ExecProcedure();
                    // A non-SUCCESS return value does not throw. It only takes the else branch, so the
                    // using block still disposes the connection normally.
                    if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                    {
                        // Reached only when ExecProcedure returned without throwing and its
                        // ReturnValue equals SUCCESS.
                        retResult = true;
                        this.setStatus(ServiceStatusConstant.Z040_WRITE_KAMOKU_INF.SUCCESSED);
                    }
                    else
                    {
                        // Unlike the catch below, this FAILED comes from a procedure that actually
                        // ran and gave back a non-SUCCESS code.
                        this.setStatus(ServiceStatusConstant.Z040_WRITE_KAMOKU_INF.FAILED);
                    }
                }
            }
            catch
            {
                // An exception is reported with the same FAILED status as a non-SUCCESS code, so
                // the status alone cannot tell the two apart.
                this.setStatus(ServiceStatusConstant.Z040_WRITE_KAMOKU_INF.FAILED);
            }
            // Same return path as the Shumoku method, using the Kamoku result.
            return this.returnResponse<bool>(retResult);
        }
        
        /// <summary>
        /// 名称マスタ情報[部位]
        /// </summary>
        /// <param name="buiNm">部位名称マスタ情報取込</param>
        /// <returns></returns>
        public bool WriteBuiMeishoList(WsMstBuiNmInf buiNm)
        {
            // 参照モードサーバの場合
            if (buiNm.DBConnection.IsReferenceModeServer == true)
            {
                // Reference mode returns true for parts (bui) without calling WriteBuiMeisho.
                this.setStatus(ServiceStatusConstant.Z040_WRITE_BUI_INF.SUCCESSED);
                return this.returnResponse<bool>(true);
            }
            bool retResult = false;
            try
            {
                /* 部位マスタ追加処理 */
                using (DataBaseAccess dba = this.getDataBaseAccess(typeof(ProcedureConstant.WriteBuiMeisho).Name, buiNm.DBConnection.InstanceName, buiNm.DBConnection.UserName, buiNm.DBConnection.Password))
                {
                    // プロシージャパラメータ設定
                    dba.SetParam("SHORI_KBN", SqlDbType.Int, buiNm.ShoriKbn);
                    // The master name goes in unchanged; an empty or null MeishoMasterName is
                    // passed on as it is.
                    dba.SetParam("MEISHO_MST_DB", SqlDbType.VarChar, buiNm.MeishoMasterName);
                    // The BuiNmInf rows feed the UdtMstBuiNmInf table type. An empty list still
                    // becomes a table and the procedure still runs.
                    dba.SetParam("UdtMstBuiNmInf", SqlDbType.Structured, DataObjectUtility.List2DataTable(buiNm.BuiNmInf));
                    // プロシージャ実行
                    dba.ExecProcedure();
                    // A single equality test against SUCCESS decides the result; there is no retry
                    // and no partial success.
                    if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                    {
                        retResult = true;
                        this.setStatus(ServiceStatusConstant.Z040_WRITE_BUI_INF.SUCCESSED);
                    }
                    else
                    {
                        this.setStatus(ServiceStatusConstant.Z040_WRITE_BUI_INF.FAILED);
                    }
                }
            }
            catch
            {
                // Every failure in the try ends here as FAILED with retResult still false.
                this.setStatus(ServiceStatusConstant.Z040_WRITE_BUI_INF.FAILED);
            }
            return this.returnResponse<bool>(retResult);
        }
        
        /// <summary>
        /// 名称マスタ情報[集計]
        /// </summary>
        /// <param name="shukeiNm">集計名称マスタ情報取込</param>
        /// <returns></returns>
        public bool WriteShukeiMeishoList(WsMstShukeiNmInf shukeiNm)
        {
            // 参照モードサーバの場合
            if (shukeiNm.DBConnection.IsReferenceModeServer == true)
            {
                // The totals (shukei) import follows the same shortcut, with the SHUKEI status
                // group.
                this.setStatus(ServiceStatusConstant.Z040_WRITE_SHUKEI_INF.SUCCESSED);
                return this.returnResponse<bool>(true);
            }
            bool retResult = false;
            try
            {
                /* 集計マスタ追加処理 */
                using (DataBaseAccess dba = this.getDataBaseAccess(typeof(ProcedureConstant.WriteShukeiMeisho).Name, shukeiNm.DBConnection.InstanceName, shukeiNm.DBConnection.UserName, shukeiNm.DBConnection.Password))
                {
                    // プロシージャパラメータ設定
                    dba.SetParam("SHORI_KBN", SqlDbType.Int, shukeiNm.ShoriKbn);
                    // The master name and processing division are the same scalar pair used by the
                    // other imports; only the procedure and table type differ.
                    dba.SetParam("MEISHO_MST_DB", SqlDbType.VarChar, shukeiNm.MeishoMasterName);
                    // The ShukeiNmInf list is passed as UdtMstShukeiNmInf.
                    dba.SetParam("UdtMstShukeiNmInf", SqlDbType.Structured, DataObjectUtility.List2DataTable(shukeiNm.ShukeiNmInf));
                    // プロシージャ実行
                    dba.ExecProcedure();
                    // The procedure here is reached through the WriteShukeiMeisho type name.
                    if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                    {
                        retResult = true;
                        this.setStatus(ServiceStatusConstant.Z040_WRITE_SHUKEI_INF.SUCCESSED);
                    }
                    else
                    {
                        // A non-SUCCESS code from the totals procedure is reported as FAILED.
                        this.setStatus(ServiceStatusConstant.Z040_WRITE_SHUKEI_INF.FAILED);
                    }
                }
            }
            catch
            {
                this.setStatus(ServiceStatusConstant.Z040_WRITE_SHUKEI_INF.FAILED);
            }
            // Returns the totals result through returnResponse, as the other methods do.
            return this.returnResponse<bool>(retResult);
        }
        
        
        /// <summary>
        /// 名称マスタ情報[部屋タイプ]
        /// </summary>
        /// <param name="typeNm">部屋タイプ名称マスタ情報取込</param>
        /// <returns></returns>
        public bool WriteHeyaTypeMeishoList(WsMstHeyaTypeNmInf typeNm)
        {
            // 参照モードサーバの場合
            if (typeNm.DBConnection.IsReferenceModeServer == true)
            {
                // The room-type import skips all database work in reference mode and still reports
                // SUCCESSED.
                this.setStatus(ServiceStatusConstant.Z040_WRITE_HEYA_TYPE_INF.SUCCESSED);
                return this.returnResponse<bool>(true);
            }
            bool retResult = false;
            try
            {
                /* 部屋タイプマスタ追加処理 */
                using (DataBaseAccess dba = this.getDataBaseAccess(typeof(ProcedureConstant.WriteHeyaTypeMeisho).Name, typeNm.DBConnection.InstanceName, typeNm.DBConnection.UserName, typeNm.DBConnection.Password))
                {
                    // プロシージャパラメータ設定
                    dba.SetParam("SHORI_KBN", SqlDbType.Int, typeNm.ShoriKbn);
                    dba.SetParam("MEISHO_MST_DB", SqlDbType.VarChar, typeNm.MeishoMasterName);
                    // Room-type rows go through UdtMstHeyaTypeNmInf, which is separate from the
                    // room table type used in WriteHeyaMeishoList.
                    dba.SetParam("UdtMstHeyaTypeNmInf", SqlDbType.Structured, DataObjectUtility.List2DataTable(typeNm.HeyaTypeNmInf));
                    // プロシージャ実行
                    dba.ExecProcedure();
                    if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                    {
                        retResult = true;
                        this.setStatus(ServiceStatusConstant.Z040_WRITE_HEYA_TYPE_INF.SUCCESSED);
                    }
                    else
                    {
                        // Reported under HEYA_TYPE, not HEYA, so room-type and room failures stay
                        // distinct.
                        this.setStatus(ServiceStatusConstant.Z040_WRITE_HEYA_TYPE_INF.FAILED);
                    }
                }
            }
            catch
            {
                this.setStatus(ServiceStatusConstant.Z040_WRITE_HEYA_TYPE_INF.FAILED);
            }
            return this.returnResponse<bool>(retResult);
        }

        /// <summary>
        /// 名称マスタ情報[部屋]
        /// </summary>
        /// <param name="heyaNm">部屋名称マスタ情報取込</param>
        /// <returns></returns>
        public bool WriteHeyaMeishoList(WsMstHeyaNmInf heyaNm)
        {
            // 参照モードサーバの場合
            if (heyaNm.DBConnection.IsReferenceModeServer == true)
            {
                // The room import uses the HEYA status group for its reference-mode success.
                this.setStatus(ServiceStatusConstant.Z040_WRITE_HEYA_INF.SUCCESSED);
                return this.returnResponse<bool>(true);
            }
            bool retResult = false;
            try
            {
                /* 部屋マスタ追加処理 */
                using (DataBaseAccess dba = this.getDataBaseAccess(typeof(ProcedureConstant.WriteHeyaMeisho).Name, heyaNm.DBConnection.InstanceName, heyaNm.DBConnection.UserName, heyaNm.DBConnection.Password))
                {
                    // プロシージャパラメータ設定
                    dba.SetParam("SHORI_KBN", SqlDbType.Int, heyaNm.ShoriKbn);
                    dba.SetParam("MEISHO_MST_DB", SqlDbType.VarChar, heyaNm.MeishoMasterName);
                    // HeyaNmInf is passed as UdtMstHeyaNmInf to the procedure named by
                    // WriteHeyaMeisho.
                    dba.SetParam("UdtMstHeyaNmInf", SqlDbType.Structured, DataObjectUtility.List2DataTable(heyaNm.HeyaNmInf));
                    // プロシージャ実行
                    dba.ExecProcedure();
                    if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                    {
                        retResult = true;
                        this.setStatus(ServiceStatusConstant.Z040_WRITE_HEYA_INF.SUCCESSED);
                    }
                    else
                    {
                        // A non-SUCCESS code from the room procedure gives false and FAILED.
                        this.setStatus(ServiceStatusConstant.Z040_WRITE_HEYA_INF.FAILED);
                    }
                }
            }
            catch
            {
                this.setStatus(ServiceStatusConstant.Z040_WRITE_HEYA_INF.FAILED);
            }
            return this.returnResponse<bool>(retResult);
        }
        
        /// <summary>
        /// 名称マスタ情報[場所]
        /// </summary>
        /// <param name="bashoNm">場所名称マスタ情報取込</param>
        /// <returns></returns>
        public bool WriteBashoMeishoList(WsMstBashoNmInf bashoNm)
        {
            // 参照モードサーバの場合
            if (bashoNm.DBConnection.IsReferenceModeServer == true)
            {
                // The location (basho) import uses the same reference-mode shortcut.
                this.setStatus(ServiceStatusConstant.Z040_WRITE_BASHO_INF.SUCCESSED);
                return this.returnResponse<bool>(true);
            }
            bool retResult = false;
            try
            {
                /* 場所マスタ追加処理 */
                using (DataBaseAccess dba = this.getDataBaseAccess(typeof(ProcedureConstant.WriteBashoMeisho).Name, bashoNm.DBConnection.InstanceName, bashoNm.DBConnection.UserName, bashoNm.DBConnection.Password))
                {
                    // プロシージャパラメータ設定
                    dba.SetParam("SHORI_KBN", SqlDbType.Int, bashoNm.ShoriKbn);
                    dba.SetParam("MEISHO_MST_DB", SqlDbType.VarChar, bashoNm.MeishoMasterName);
                    // BashoNmInf becomes UdtMstBashoNmInf for WriteBashoMeisho.
                    dba.SetParam("UdtMstBashoNmInf", SqlDbType.Structured, DataObjectUtility.List2DataTable(bashoNm.BashoNmInf));
                    // プロシージャ実行
                    dba.ExecProcedure();
                    if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                    {
                        retResult = true;
                        this.setStatus(ServiceStatusConstant.Z040_WRITE_BASHO_INF.SUCCESSED);
                    }
                    else
                    {
                        // A non-SUCCESS code from the location procedure is reported as FAILED.
                        this.setStatus(ServiceStatusConstant.Z040_WRITE_BASHO_INF.FAILED);
                    }
                }
            }
            catch
            {
                this.setStatus(ServiceStatusConstant.Z040_WRITE_BASHO_INF.FAILED);
            }
            return this.returnResponse<bool>(retResult);
        }



        /// <summary>
        /// 名称マスタ情報[仕上げ区分]
        /// </summary>
        /// <param name="shiageKbnNm">仕上げ区分名称マスタ情報取込</param>
        /// <returns></returns>
        public bool WriteShiageKbnMeishoList(WsMstShiageKbnNmInf shiageKbnNm)
        {
            // 参照モードサーバの場合
            if (shiageKbnNm.DBConnection.IsReferenceModeServer == true)
            {
                // The finish-division (shiage kbn) import uses the SHIAGE_KBN status group for its
                // reference-mode success.
                this.setStatus(ServiceStatusConstant.Z040_WRITE_SHIAGE_KBN_INF.SUCCESSED);
                return this.returnResponse<bool>(true);
            }
            bool retResult = false;
            try
            {
                /* 仕上げ区分マスタ追加処理 */
                using (DataBaseAccess dba = this.getDataBaseAccess(typeof(ProcedureConstant.WriteShiageKbnMeisho).Name, shiageKbnNm.DBConnection.InstanceName, shiageKbnNm.DBConnection.UserName, shiageKbnNm.DBConnection.Password))
                {
                    // プロシージャパラメータ設定
                    dba.SetParam("SHORI_KBN", SqlDbType.Int, shiageKbnNm.ShoriKbn);
                    dba.SetParam("MEISHO_MST_DB", SqlDbType.VarChar, shiageKbnNm.MeishoMasterName);
                    // The ShiageKbnNmInf list is passed as UdtMstShiageKbnNmInf.
                    dba.SetParam("UdtMstShiageKbnNmInf", SqlDbType.Structured, DataObjectUtility.List2DataTable(shiageKbnNm.ShiageKbnNmInf));
                    // プロシージャ実行
                    dba.ExecProcedure();
                    if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                    {
                        retResult = true;
                        this.setStatus(ServiceStatusConstant.Z040_WRITE_SHIAGE_KBN_INF.SUCCESSED);
                    }
                    else
                    {
                        // A non-SUCCESS code from the finish-division procedure gives false and
                        // FAILED.
                        this.setStatus(ServiceStatusConstant.Z040_WRITE_SHIAGE_KBN_INF.FAILED);
                    }
                }
            }
            catch
            {
                this.setStatus(ServiceStatusConstant.Z040_WRITE_SHIAGE_KBN_INF.FAILED);
            }
            return this.returnResponse<bool>(retResult);
        }
        
        /// <summary>
        /// 名称マスタ情報[内外]
        /// </summary>
        /// <param name="naigaiNm">内外名称マスタ情報取込</param>
        /// <returns></returns>
        public bool WriteNaigaiMeishoList(WsMstNaigaiNmInf naigaiNm)
        {
            // 参照モードサーバの場合
            if (naigaiNm.DBConnection.IsReferenceModeServer == true)
            {
                // The inside/outside (naigai) import uses the same reference-mode shortcut, with
                // the NAIGAI status group.
                this.setStatus(ServiceStatusConstant.Z040_WRITE_NAIGAI_INF.SUCCESSED);
                return this.returnResponse<bool>(true);
            }
            bool retResult = false;
            try
            {
                /* 内外マスタ追加処理 */
                using (DataBaseAccess dba = this.getDataBaseAccess(typeof(ProcedureConstant.WriteNaigaiMeisho).Name, naigaiNm.DBConnection.InstanceName, naigaiNm.DBConnection.UserName, naigaiNm.DBConnection.Password))
                {
                    // プロシージャパラメータ設定
                    dba.SetParam("SHORI_KBN", SqlDbType.Int, naigaiNm.ShoriKbn);
                    dba.SetParam("MEISHO_MST_DB", SqlDbType.VarChar, naigaiNm.MeishoMasterName);
                    // NaigaiNmInf becomes UdtMstNaigaiNmInf for the procedure named by
                    // WriteNaigaiMeisho.
                    dba.SetParam("UdtMstNaigaiNmInf", SqlDbType.Structured, DataObjectUtility.List2DataTable(naigaiNm.NaigaiNmInf));
                    // プロシージャ実行
                    dba.ExecProcedure();
                    if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                    {
                        retResult = true;
                        this.setStatus(ServiceStatusConstant.Z040_WRITE_NAIGAI_INF.SUCCESSED);
                    }
                    else
                    {
                        // As in every method, any return code other than SUCCESS is reported only
                        // as FAILED, without the code itself.
                        this.setStatus(ServiceStatusConstant.Z040_WRITE_NAIGAI_INF.FAILED);
                    }
                }
            }
            catch
            {
                // Exceptions from the inside/outside import are swallowed here, the same as in the
                // other eight methods.
                this.setStatus(ServiceStatusConstant.Z040_WRITE_NAIGAI_INF.FAILED);
            }
            // The result is true only when the procedure returned SUCCESS or the server is in reference
            // mode.
            return this.returnResponse<bool>(retResult);
        }

    }
}
