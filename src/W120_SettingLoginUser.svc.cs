/// <summary>
/// W120_共通・マスタメンテ・ユーザー・ログインユーザーリスト設定サービス
/// </summary>
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SqlTypes;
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
    /// WCF creates this service only under ASP.NET compatibility hosting.
    /// </summary>
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Required)]
    public class W120_SettingLoginUser : KFnServiceBase, IW120_SettingLoginUser
    {

        #region [パブリック関数]

        /// <summary>
        /// ユーザーリストを取得する
        /// </summary>
        /// <param name="wsQueryKihon"></param>
        /// <returns></returns>
        public ObservableCollection<UdtMstUserInf> ReadUserList(WsQueryKihon wsQueryKihon)
        {
            // Starting with an empty collection means a null procedure result is returned as an
            // empty collection, not null.
            ObservableCollection<UdtMstUserInf> result = new ObservableCollection<UdtMstUserInf>();
            // This initial value is always replaced by the procedure result before it is read.
            IEnumerable<UdtMstUserInf> data = new List<UdtMstUserInf>(result);

            // There is no try/catch in this method, so a connection or procedure exception
            // propagates to the caller instead of becoming a FAILURE status.
            using (DataBaseAccess db = this.getDataBaseAccess(typeof(ProcedureConstant.ReadUserList).Name
                                         , wsQueryKihon.DBConnection.InstanceName
                                         , wsQueryKihon.DBConnection.UserName
                                         , wsQueryKihon.DBConnection.Password))
            {
                //戻り値取得
                data = db.ExecProcedure<UdtMstUserInf>();
                //戻り値がある場合
                if (db.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    // SUCCESS is set only for the SUCCESS return value; any other value, not just
                    // ERROR, leads to FAILURE below.
                    this.setStatus(W120_READ_USER_LIST.SUCCESS);
                }
                //戻り値がない場合
                else
                {
                    this.setStatus(W120_READ_USER_LIST.FAILURE);
                }
            }

            //ユーザーリスト処理
            if (data != null)
            {
                // Rows are copied whatever the status, so rows the procedure produced are still
                // sent back when the status is FAILURE.
                foreach (UdtMstUserInf row in data)
                {
                    result.Add(row);
                }
            }

            // The status has already been set inside the using block, before the collection is
            // handed to returnResponse.
            return returnResponse<ObservableCollection<UdtMstUserInf>>(result);
        }

        /// <summary>
        /// ユーザーリストを書き込む
        /// </summary>
        /// <param name="wsUserList"></param>
        public void WriteUserList(WsUserList wsUserList)
        {
            // In reference mode nothing is written and the write is reported as SUCCESS.
            if (wsUserList.DBConnection.IsReferenceModeServer == true)
            {
                setStatus(W120_WRITE_USER_LIST.SUCCESS);
                returnResponse();
                return;
            }

            // Like the read methods, no project name is passed, so this connects without a
            // project-specific database.
            using (DataBaseAccess db = this.getDataBaseAccess(typeof(ProcedureConstant.WriteLoginUser).Name
                                         , wsUserList.DBConnection.InstanceName
                                         , wsUserList.DBConnection.UserName
                                         , wsUserList.DBConnection.Password))
            {
                //パラメータ設定
                db.SetParam("SHORI_KBN", SqlDbType.Int, wsUserList.ShoriKubun);
                // The empty list is replaced straight away, so the procedure always receives a
                // one-row table holding only wsUserList.UserInf.
                IEnumerable<UdtMstUserInf> uptM = new List<UdtMstUserInf>();
                uptM = new UdtMstUserInf[] { wsUserList.UserInf };
                // The user record goes over as a table-valued parameter, so the UdtMstUserInf
                // columns must match the procedure's table type.
                db.SetParam("UdtMstUserInf", SqlDbType.Structured, DataObjectUtility.List2DataTable<UdtMstUserInf>(uptM));
                //登録データを取得
                db.ExecProcedure();

                //戻り値がある場合
                if (db.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    this.setStatus(W120_WRITE_USER_LIST.SUCCESS);
                }
                //戻り値がない場合
                else
                {
                    // Unlike the options write, any return value other than SUCCESS is treated as
                    // failure here.
                    this.setStatus(W120_WRITE_USER_LIST.FAILURE);
                }
            }
            // The response goes out after the connection is disposed; exceptions from the block
            // above skip this call and propagate.
            returnResponse();

            return;
        }

        /// <summary>
        /// ログインユーザーリストを取得する
        /// </summary>
        /// <param name="wsQueryKihon"></param>
        /// <returns></returns>
        public IEnumerable<UdtSystemLoginInf> ReadLoginUserList(WsQueryKihon wsQueryKihon)
        {
            // Null until the procedure runs; if it throws, the exception propagates and this value
            // is never returned.
            IEnumerable<UdtSystemLoginInf> data = null;

            // The login-user list is whatever ReadHaitaSeigyoInf returns, mapped onto
            // UdtSystemLoginInf rows.
            using (DataBaseAccess db = this.getDataBaseAccess(typeof(ProcedureConstant.ReadHaitaSeigyoInf).Name
                                         , wsQueryKihon.DBConnection.InstanceName
                                         , wsQueryKihon.DBConnection.UserName
                                         , wsQueryKihon.DBConnection.Password))
            {
                //戻り値取得
                data = db.ExecProcedure<UdtSystemLoginInf>();
                //戻り値がある場合
                if (db.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    // This reuses the W120_READ_USER_LIST status codes, so the status alone does
                    // not tell the two reads apart.
                    this.setStatus(W120_READ_USER_LIST.SUCCESS);
                }
                //戻り値がない場合
                else
                {
                    this.setStatus(W120_READ_USER_LIST.FAILURE);
                }
            }

            // Unlike ReadUserList, the sequence is passed on as is: a null result stays null and
            // is returned even when the status is FAILURE.
            return returnResponse(data);
        }
        #endregion
        public W120_SettingLoginUser()
        {
        }
    }


}
