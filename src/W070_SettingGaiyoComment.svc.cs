/// <summary>
/// W070_概要コメント設定サービス
/// </summary>
using System.ServiceModel.Activation;
using SYMETEC_SERVER_LIB.Constant;
using SYMETEC_COMMON_LIB.Utility;
using SYMETEC_SERVER_LIB.DataBase;
using K_FN_COMMON_LIB.Constant;
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.DataObject.WebService;
using K_FN_SERVER.Base;
using K_FN_SERVER_LIB.Constant.Procedure;
using static K_FN_COMMON_LIB.Constant.ServiceStatusConstant;

namespace K_FN_SERVER
{
    /// <summary>
    /// AspNetCompatibilityRequirementsMode.Required means WCF will only activate this service when
    /// the host enables ASP.NET compatibility mode.
    /// </summary>
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Required)]
    public class W070_SettingGaiyoComment : KFnServiceBase, IW070_SettingGaiyoComment
    {
        #region [パブリック関数]

        /// <summary>
        /// オプションを書き込む
        /// </summary>
        /// <param name="wsComOption"></param>
        public void WriteComOption(WsComOption wsComOption)
        {
            // Reference-mode connections skip the database entirely and still report SUCCESS, so
            // the caller gets the same status as a real write.
            if (wsComOption.DBConnection.IsReferenceModeServer == true)
            {
                setStatus(W070_SETTING_GAIYO_COMMENT.SUCCESS);
                returnResponse();
                return;
            }

            // The single option record is wrapped in a one-element array because List2DataTable
            // takes a sequence, so the procedure receives a table with exactly one row.
            UdtMstComOptionInf[] items = { wsComOption.UdtMstComOptionInf };
            try
            {
                // Passing BukenName opens the connection for that project database; the procedure
                // name is taken from the nested type name in ProcedureConstant.
                using (DataBaseAccess db = this.getDataBaseAccess(typeof(ProcedureConstant.WriteComOption).Name
                               , wsComOption.DBConnection.InstanceName
                               , wsComOption.DBConnection.UserName
                               , wsComOption.DBConnection.Password
                               , wsComOption.BukenName))
                {
                    //パラメータ設定
                    db.SetParam("SHORI_KBN", System.Data.SqlDbType.Int, wsComOption.SHORI_KBN);
                    // Structured sends the DataTable as a table-valued parameter, so its columns
                    // must line up with the procedure's table type.
                    db.SetParam("UdtMstComOptionInf", System.Data.SqlDbType.Structured, DataObjectUtility.List2DataTable<UdtMstComOptionInf>(items));
                    //ストアド実行
                    db.ExecProcedure();

                    //戻り値取得
                    if (db.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                    {
                        // Only an ERROR return value counts as failure here; every other return
                        // value falls to the SUCCESS branch.
                        this.setStatus(W070_SETTING_GAIYO_COMMENT.FAILURE);
                    }
                    else
                    {
                        this.setStatus(W070_SETTING_GAIYO_COMMENT.SUCCESS);
                    }

                }
            }
            catch
            {
                // Any exception from connecting, building the table or executing is swallowed, so
                // execution still reaches returnResponse instead of throwing.
                this.setStatus(W070_SETTING_GAIYO_COMMENT.FAILURE);
            }

            // Every path except the reference-mode exit reaches this single call, after the
            // connection has been disposed.
            returnResponse();
        }
        #endregion
        public W070_SettingGaiyoComment()
        {
        }
    }

}
