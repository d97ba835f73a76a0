/*
 * Reads and saves one compass option record through two stored procedures, using the connection
 * fields and BukenName from the request. GetCompassOptionInf returns the first row from the read
 * procedure. It returns null with a FAIL status when the procedure fails or yields no rows.
 * WriteCompassOptionInf sends its single record as a structured table parameter. When the
 * connection is flagged IsReferenceModeServer, it skips the database altogether and still reports
 * SUCCESS.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;

using System.Data;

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
    /// コンパス固有マスタ処理
    /// </summary>
    public class R100_CompassStandardTextFile : KFnServiceBase, IR100_CompassStandardTextFile
    {
        /// <summary>
        /// コンパスオプションマスタ取得
        /// </summary>
        /// <param name="ws">WS物件基本情報</param>
        /// <returns>コンパスオプションマスタ</returns>
        public UdtMstCompassOptionInf GetCompassOptionInf(WsQueryBukenBase ws)
        {
            // Stays null on both failure paths, so returnResponse receives null whenever the
            // status is FAIL.
            UdtMstCompassOptionInf response = null;

            using (var access = this.getDataBaseAccess(typeof(ProcedureConstant.ReadCompassOptionList).Name, ws.DBConnection.InstanceName, ws.DBConnection.UserName, ws.DBConnection.Password, ws.BukenName))
            {
                var udtMstCompassOptionInfList = access.ExecProcedure<UdtMstCompassOptionInf>();

                if (access.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    //取得件数が一件もないときも失敗を返す
                    if (udtMstCompassOptionInfList.Count() == 0)
                    {
                        this.setStatus(ServiceStatusConstant.R100_GET_COMPASS_OPTION_INF.FAIL);
                    }
                    else
                    {
                        // Only the first row is used; any further rows are ignored.
                        response = udtMstCompassOptionInfList.First();

                        this.setStatus(ServiceStatusConstant.R100_GET_COMPASS_OPTION_INF.SUCCESS);
                    }
                }
                else
                {
                    this.setStatus(ServiceStatusConstant.R100_GET_COMPASS_OPTION_INF.FAIL);
                }
            }

            return this.returnResponse<UdtMstCompassOptionInf>(response);
        }

        /// <summary>
        /// コンパスオプションマスタ保存
        /// </summary>
        /// <param name="wsCompassOptionInf">WSオプションマスタ</param>
        public void WriteCompassOptionInf(WsMstCompassOptionInf wsCompassOptionInf)
        {
            //参照物件か、参照モード（ライセンス切れ）
            if (wsCompassOptionInf.DBConnection.IsReferenceModeServer)
            {
                // Reports success without writing anything, so the status alone does not show
                // whether the record was actually saved.
                this.setStatus(ServiceStatusConstant.R100_WRITE_COMPASS_OPTION_INF.SUCCESS);
                // Each exit path calls returnResponse exactly once, matching the normal path at
                // the end of the method.
                this.returnResponse();
                return;
            }

            using (var access = this.getDataBaseAccess(typeof(ProcedureConstant.WriteCompassOption).Name, wsCompassOptionInf.DBConnection.InstanceName, wsCompassOptionInf.DBConnection.UserName, wsCompassOptionInf.DBConnection.Password, wsCompassOptionInf.BukenName))
            {
                // List2DataTable takes a sequence, so the single record is wrapped in a
                // one-element array; the resulting table has one row.
                IEnumerable<UdtMstCompassOptionInf> list = new UdtMstCompassOptionInf[] { wsCompassOptionInf.MstCompassOptionInf };
                access.SetParam("UdtMstCompassOptionInf", SqlDbType.Structured, DataObjectUtility.List2DataTable<UdtMstCompassOptionInf>(list));
                //レスポンス
                access.ExecProcedure();

                // The untyped ExecProcedure reads no rows, so the return value alone decides the
                // status.
                if (access.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    this.setStatus(ServiceStatusConstant.R100_WRITE_COMPASS_OPTION_INF.SUCCESS);
                }
                else
                {
                    this.setStatus(ServiceStatusConstant.R100_WRITE_COMPASS_OPTION_INF.FAIL);
                }
            }

            this.returnResponse();
        }
    }
}
