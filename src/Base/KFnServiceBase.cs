using System;
using System.ServiceModel.Web;
using K_FN_SERVER.Properties;
using SYMETEC_SERVER_LIB.DataBase;

namespace K_FN_SERVER.Base
{
    /// <summary>
    /// 各サービスの基底クラス: opens the database access for a procedure and keeps the status
    /// that the service reports to the client in the ServiceStatus header.
    /// </summary>
    public class KFnServiceBase
    {
        /// <summary>会社ID</summary>
        protected string comId = Settings.Default.KAISHA_ID;

        /// <summary>処理状況</summary>
        private Enum status;

        /// <summary>
        /// プロシージャの実行準備: the basic database when no project is named (or DB_KIHON is), else the project's
        /// database (DB_PREFIX + name); dataBaseName, when given, names the database itself.
        /// </summary>
        protected DataBaseAccess getDataBaseAccess(string procedureBase, string instanceName, string userName, string passWord,
                                                   string bukenName = null, string dataBaseName = null, string callerName = null)
        {
            try
            {
                return new DataBaseAccess(procedureBase, instanceName, userName, passWord,
                                          dataBaseName ?? (bukenName == null || bukenName == Settings.Default.DB_KIHON ? Settings.Default.DB_KIHON : Settings.Default.DB_PREFIX + bukenName));
            }
            catch (Exception e)
            {
                throw new InvalidOperationException($"{callerName ?? procedureBase}: {e.Message}", e);
            }
        }

        /// <summary>処理状況を設定します。</summary>
        protected void setStatus<T>(T value) where T : struct, Enum
        {
            status = value;
        }

        /// <summary>処理状況をレスポンスヘッダーに設定して値を返します。</summary>
        protected T returnResponse<T>(T value)
        {
            returnResponse();
            return value;
        }

        /// <summary>処理状況をレスポンスヘッダーに設定します。</summary>
        protected void returnResponse()
        {
            var context = WebOperationContext.Current;
            if (context != null && status != null)
                context.OutgoingResponse.Headers["ServiceStatus"] = $"{status.GetType().Name}.{status}";
        }
    }
}
