using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel.Web;
using K_FN_COMMON_LIB.DataObject.UserDataType;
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
        protected internal DataBaseAccess getDataBaseAccess(string procedureBase, string instanceName, string userName, string passWord,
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

    /// <summary>
    /// The other forms in which the services call the database access: getDataBaseAccess and
    /// SetParam with other parameter names, and the typed result readers.
    /// </summary>
    public static class KFnServiceBaseExtension
    {
        public static DataBaseAccess getDataBaseAccess(this KFnServiceBase service, string methodName, string instanceName, string userName, string password,
                                                       string procBukenName = null)
        {
            return service.getDataBaseAccess(methodName, instanceName, userName, password, procBukenName);
        }

        public static void SetParam(this DataBaseAccess dataBaseAccess, string paramName, SqlDbType paramType, object value)
        {
            dataBaseAccess.SetParam(paramName, paramType, value);
        }

        public static IEnumerable<UdtShiageListInf> ExecProcedureUdtShiageListInf(this DataBaseAccess dataBaseAccess) => dataBaseAccess.ExecProcedure<UdtShiageListInf>();

        public static IEnumerable<UdtShiageListKikakuInf> ExecProcedureUdtShiageListKikakuInf(this DataBaseAccess dataBaseAccess) => dataBaseAccess.ExecProcedure<UdtShiageListKikakuInf>();

        public static IEnumerable<UdtShiageListSaimokuInf> ExecProcedureUdtShiageListSaimokuInf(this DataBaseAccess dataBaseAccess) => dataBaseAccess.ExecProcedure<UdtShiageListSaimokuInf>();

        public static IEnumerable<UdtTateguHontaiInf> ExecProcedureUdtTateguHontaiInf(this DataBaseAccess dataBaseAccess) => dataBaseAccess.ExecProcedure<UdtTateguHontaiInf>();

        public static IEnumerable<UdtBuiShukeiTateInf> ExecProcedureUdtBuiShukeiTateInf(this DataBaseAccess dataBaseAccess) => dataBaseAccess.ExecProcedure<UdtBuiShukeiTateInf>();

        public static IEnumerable<UdtBuiShukeiYokoInf> ExecProcedureUdtBuiShukeiYokoInf(this DataBaseAccess dataBaseAccess) => dataBaseAccess.ExecProcedure<UdtBuiShukeiYokoInf>();
    }
}
