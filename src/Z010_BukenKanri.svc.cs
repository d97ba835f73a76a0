/*
 * Updates project-management data in two operations. UpdateBukenKanriInf sends one management
 * record with a processing-kind code to a write procedure, connecting without a project name.
 * UpdateBukenUpdateDate first reads the common options without a project name to find the
 * basic-info database name, then runs the update-date procedure on the project database with that
 * name and the project number. Both skip all database work in reference mode and report SUCCESS,
 * and both treat only an ERROR return value as failure.
 */
using SYMETEC_SERVER_LIB.DataBase;
using K_FN_COMMON_LIB.Constant;
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.DataObject.WebService;
using K_FN_SERVER.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.Activation;
using K_FN_SERVER_LIB.Constant.Procedure;
using SYMETEC_SERVER_LIB.Constant;
using SYMETEC_COMMON_LIB.Utility;
using System.Data.SqlClient;
using System.Data;
using static K_FN_COMMON_LIB.Constant.ServiceStatusConstant;

namespace K_FN_SERVER
{
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Required)]
    public class Z010_BukenKanri : KFnServiceBase, IZ010_BukenKanri
    {

        #region [パブリック関数]

        /// <summary>
        /// 物件管理情報を更新する。
        /// </summary>
        /// <param name="ws"></param>
        public void UpdateBukenKanriInf(WsBukenHenshuKey ws)
        {
            // Reference mode writes nothing and reports SUCCESS using the same status set as the
            // real write.
            if (ws.DBConnection.IsReferenceModeServer == true)
            {
                setStatus(Z010_GET_BUKEN_KANRI_INF.SUCCESS);
                returnResponse();
                return;
            }


            try
            {
                // No BukenName is passed, so this connects without a project-specific database.
                using (SYMETEC_SERVER_LIB.DataBase.DataBaseAccess db = this.getDataBaseAccess(typeof(ProcedureConstant.WriteBukenHenshu).Name
                                             , ws.DBConnection.InstanceName
                                             , ws.DBConnection.UserName
                                             , ws.DBConnection.Password))
                {

                    IEnumerable<UdtMstBukenKanriInf> wrList = new List<UdtMstBukenKanriInf>();

                    // The placeholder list is replaced at once, so the procedure gets a one-row
                    // table holding ws.UdtMstBukenKanriInf.
                    wrList = new UdtMstBukenKanriInf[] { ws.UdtMstBukenKanriInf };

                    //パラメータ設定
                    db.SetParam("SHORI_KBN", SqlDbType.Int, ws.ShoriKubun);

                    //パラメータ設定
                    db.SetParam("UdtMstBukenKanriInf", SqlDbType.Structured, DataObjectUtility.List2DataTable<UdtMstBukenKanriInf>(wrList));

                    //ストアド実行
                    db.ExecProcedure();

                    //エラーの場合
                    if (db.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                    {
                        // Only ERROR fails; any other return value falls through to SUCCESS.
                        this.setStatus(Z010_GET_BUKEN_KANRI_INF.FAILURE);
                    }
                    //それ以外
                    else
                    {
                        this.setStatus(Z010_GET_BUKEN_KANRI_INF.SUCCESS);
                    }

                    // The response is sent inside the using block, while the connection is still
                    // open.
                    returnResponse();
                }
            }
            catch (SqlException ex)
            {
                // SQL errors are rethrown rather than turned into a status; other exception types
                // are not caught here either and propagate.
                throw ex;
            }
        }

        /// <summary>
        /// 物件の最終更新日を更新
        /// 引数設定で上書きしてくる
        /// </summary>
        /// <param name="ws"></param>
        public void UpdateBukenUpdateDate(WsCalcInitial ws)
        {
            // In reference mode the date is not updated and SUCCESS is reported.
            if (ws.DBConnection.IsReferenceModeServer == true)
            {
                setStatus(Z010_BUKEN_UPDATE_DATE.SUCCESS);
                returnResponse();
                return;
            }
            try
            {
                // ストアド用パラメータ設定
                using (SYMETEC_SERVER_LIB.DataBase.DataBaseAccess db = this.getDataBaseAccess(typeof(ProcedureConstant.ReadComOptionList).Name
                                             , ws.DBConnection.InstanceName
                                             , ws.DBConnection.UserName
                                             , ws.DBConnection.Password))
                {
                    // The common options are read first because the update procedure below needs
                    // their COM_KIHON_INF_DB value.
                    IEnumerable<UdtMstComOptionInf> comOptionInfs = db.ExecProcedure<UdtMstComOptionInf>();

                    // With no option rows, ws.MstComOptionInf keeps the caller's value and its
                    // COM_KIHON_INF_DB is used below; if that object is null, the access throws
                    // and the catch sets FAILURE.
                    if (comOptionInfs.Count() > 0)
                    {
                        // Only the first option row is used, and it overwrites the options the
                        // caller sent.
                        ws.MstComOptionInf = comOptionInfs.First();
                    }
                }

                // This second connection passes BukenName, so the update runs against the project
                // database rather than the one the options were read from.
                using (SYMETEC_SERVER_LIB.DataBase.DataBaseAccess db = this.getDataBaseAccess(typeof(ProcedureConstant.WriteUpdateDateTime).Name
                                             , ws.DBConnection.InstanceName
                                             , ws.DBConnection.UserName
                                             , ws.DBConnection.Password
                                             , ws.BukenName))
                {
                    //パラメータ設定
                    db.SetParam("BUKEN_NO", SqlDbType.Int, ws.BUKEN_NO);
                    // 物件管理のある基本情報DBの名前
                    db.SetParam("COM_KIHON_INF_DB", SqlDbType.VarChar, ws.MstComOptionInf.COM_KIHON_INF_DB);

                    // The return value is checked only for ERROR; any other value counts as a
                    // successful update.
                    db.ExecProcedure();

                    //エラーの場合
                    if (db.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                    {
                        this.setStatus(Z010_BUKEN_UPDATE_DATE.FAILURE);
                        // The response is sent here and the method returns, so the final
                        // returnResponse is not called a second time.
                        returnResponse();
                        return;
                    }
                }

                // SUCCESS once the update returned no error; exceptions lead to FAILURE.
                this.setStatus(Z010_BUKEN_UPDATE_DATE.SUCCESS);

            }
            catch
            {
                // Any exception from either connection, including a null options object, is
                // recorded as FAILURE.
                this.setStatus(Z010_BUKEN_UPDATE_DATE.FAILURE);
            }

            // Both the success path and the exception path send their response from here.
            returnResponse();

        }

        #endregion

        public Z010_BukenKanri()
        {
        }
    }

}
