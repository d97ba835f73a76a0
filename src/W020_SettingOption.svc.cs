/*
 * Serves the option settings of one property database. One method writes the common option record
 * through a stored procedure. The other lists the database files found in a system folder. Both
 * report their result by calling setStatus and then returnResponse once on every normal exit, with
 * no exception escaping the write.
 */
using K_FN_COMMON_LIB.Constant;
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.DataObject.ViewModel;
using K_FN_COMMON_LIB.DataObject.WebService;
using K_FN_SERVER.Base;
using K_FN_SERVER.Utility;
using K_FN_SERVER_LIB.Constant.Procedure;
using SYMETEC_COMMON_LIB.Utility;
using SYMETEC_SERVER_LIB.DataBase;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.ServiceModel;

namespace K_FN_SERVER
{
    /// <summary>
    /// オプション設定のサービス
    /// </summary>
    public class W020_SettingOption : KFnServiceBase, IW020_SettingOption
    {
        /// <summary>
        /// OPTION設定の取得/更新情報
        /// </summary>
        /// <param name="comOptionInf">OPTION設定情報</param>
        public void WriteMstComOptionInf(WsMstComOptionInf comOptionInf)
        {
            // In reference mode nothing is written to the database, and the call is still reported
            // as a success.
            if (comOptionInf.DBConnection.IsReferenceModeServer)
            {
                this.setStatus(ServiceStatusConstant.W020_SETTING_OPTION.SUCCESS);
                this.returnResponse();
                return;
            }
            try
            {
                // The procedure name is the simple type name of the WriteComOption constant. The
                // connection uses the instance, user and password from the request plus the
                // property name.
                using (DataBaseAccess dataBaseAccess = this.getDataBaseAccess(typeof(ProcedureConstant.WriteComOption).Name, comOptionInf.DBConnection.InstanceName, comOptionInf.DBConnection.UserName, comOptionInf.DBConnection.Password, comOptionInf.BukenName))
                {

                    // The single option record is wrapped in a one-element array so
                    // List2DataTable, which works on a sequence, yields a one-row table for the
                    // structured parameter.
                    IEnumerable<UdtMstComOptionInf> list = new UdtMstComOptionInf[] { comOptionInf.MstComOptionInf };

                    dataBaseAccess.SetParam("SHORI_KBN", SqlDbType.Int, comOptionInf.SHORI_KBN);
                    dataBaseAccess.SetParam("UdtMstComOptionInf", SqlDbType.Structured, list.List2DataTable());

                    dataBaseAccess.ExecProcedure();

                    // Only the SUCCESS return value counts as success; any other value is reported
                    // as SQL_ERROR.
                    if (dataBaseAccess.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.SUCCESS)
                    {
                        this.setStatus(ServiceStatusConstant.W020_SETTING_OPTION.SUCCESS);
                    }
                    else
                    {
                        this.setStatus(ServiceStatusConstant.W020_SETTING_OPTION.SQL_ERROR);
                    }
                }
            }
            catch
            {
                // Any exception, from connecting, binding or executing, is swallowed and reported
                // as SQL_ERROR, so returnResponse below still runs.
                this.setStatus(ServiceStatusConstant.W020_SETTING_OPTION.SQL_ERROR);
            }

            this.returnResponse();
        }

        /// <summary>
        /// データベース名の取得
        /// </summary>
        /// <param name="folderTypeInf">フォルダパス取得情報</param>
        /// <returns>コード値/名称情報</returns>
        public ObservableCollection<VmCodeNamePair<string, string>> ReadDBName(WsFolderTypeInf folderTypeInf)
        {
            //データベースフォルダパス取得
            string dbPath = "";
            // A null folder path ends the call with SQL_ERROR and a null list instead of an empty
            // one.
            dbPath = SystemFolder.GetSystemFolder(folderTypeInf.Type, folderTypeInf.InstanceName);

            if (dbPath == null)
            {
                this.setStatus(ServiceStatusConstant.W020_SETTING_OPTION.SQL_ERROR);
                return this.returnResponse<ObservableCollection<VmCodeNamePair<string, string>>>(null);
            }

            DirectoryInfo dbDir = new DirectoryInfo(dbPath);

            const string defaultDBName = "F100_";
            const string extName = "*.mdf";

            // Only the top folder is searched for the prefixed files, and the returned names are not sorted here.
            FileInfo[] mdfSearchFiles = dbDir.GetFiles(defaultDBName + extName);

            ObservableCollection<VmCodeNamePair<string, string>> dbNameList = new ObservableCollection<VmCodeNamePair<string, string>>();
            string dbName = "";
            foreach (FileInfo dbFile in mdfSearchFiles)
            {
                // The prefix is cut from the front and the extension from the back. With
                // extName.Length - 1 = 4, the length of ".mdf", "F100_ABC.mdf" (12 chars) gives
                // Substring(5, 12 - 9) = "ABC".
                dbName = dbFile.Name.Substring(defaultDBName.Length, dbFile.Name.Length - (defaultDBName.Length + extName.Length - 1));

                // Code keeps the prefixed name without extension ("F100_ABC"), while Name shows
                // only the part after the prefix ("ABC").
                dbNameList.Add(new VmCodeNamePair<string, string>()
                {
                    Code = defaultDBName + dbName,
                    Name = dbName
                });
            }

            // Success is set even when no file matched, in which case the list is empty.
            this.setStatus(ServiceStatusConstant.W020_SETTING_OPTION.SUCCESS);
            return this.returnResponse(dbNameList);
        }
    }
}
