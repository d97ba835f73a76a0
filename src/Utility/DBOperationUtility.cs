using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using K_FN_COMMON_LIB.Constant;
using K_FN_COMMON_LIB.DataObject.DObject;
using K_FN_SERVER.Properties;
using SYMETEC_SERVER_LIB.DataBase;

namespace K_FN_SERVER.Utility
{
    /// <summary>
    /// データベースファイル操作: attach and detach of database file pairs (&lt;path&gt;.mdf/.ldf)
    /// through the server's sp_attach_db and sp_detach_db.
    /// </summary>
    public static class DBOperationUtility
    {
        /// <summary>Attaches sourcePath.mdf/.ldf as the database named by the file name.</summary>
        public static bool ProcAttach(DObjDBConnectionInfo con, string sourcePath)
        {
            try
            {
                using (var dataBaseAccess = new DataBaseAccess("sp_attach_db", con.InstanceName, con.UserName, con.Password, null))
                {
                    dataBaseAccess.SetParam("dbname", SqlDbType.NVarChar, Path.GetFileName(sourcePath));
                    dataBaseAccess.SetParam("filename1", SqlDbType.NVarChar, sourcePath + ".mdf");
                    dataBaseAccess.SetParam("filename2", SqlDbType.NVarChar, sourcePath + ".ldf");
                    dataBaseAccess.ExecProcedure();
                    return dataBaseAccess.ReturnValue == 0;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Copies sourcePath.mdf/.ldf to destPath.mdf/.ldf and attaches the copy.</summary>
        public static bool ProcAttach(DObjDBConnectionInfo con, string sourcePath, string destPath)
        {
            try
            {
                File.Copy(sourcePath + ".mdf", destPath + ".mdf", true);
                File.Copy(sourcePath + ".ldf", destPath + ".ldf", true);
            }
            catch (Exception)
            {
                return false;
            }
            return ProcAttach(con, destPath);
        }

        /// <summary>Detaches project bukenName (DB_PREFIX + name); its files stay in its folder.</summary>
        public static bool ProcDetach(DObjDBConnectionInfo con, string bukenName, string folder)
        {
            return detach(con, Settings.Default.DB_PREFIX + bukenName);
        }

        /// <summary>
        /// Detaches by version: V9, the V8 database (DB_PREFIX_V8 + bukenName) that the V9 import
        /// attached from filePath; V9_N, the Ver9 database "F90_" + bukenName, attached from filePath.
        /// </summary>
        public static bool ProcDetach(DObjDBConnectionInfo con, string bukenName, string filePath, FnCommonConstant.DETACH_VER ver)
        {
            return detach(con, (ver == FnCommonConstant.DETACH_VER.V9 ? Settings.Default.DB_PREFIX_V8 : "F90_") + bukenName);
        }

        private static bool detach(DObjDBConnectionInfo con, string dbName)
        {
            try
            {
                using (var dataBaseAccess = new DataBaseAccess("sp_detach_db", con.InstanceName, con.UserName, con.Password, null))
                {
                    dataBaseAccess.SetParam("dbname", SqlDbType.NVarChar, dbName);
                    dataBaseAccess.ExecProcedure();
                    return dataBaseAccess.ReturnValue == 0;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Whether the system folder holds the project's database file.</summary>
        public static bool ExistsDbFile(string instanceName, FnCommonConstant.FOLDER_TYPE folderType, string bukenName)
        {
            var folder = SystemFolder.GetSystemFolder(folderType, instanceName);
            return folder != null && File.Exists(Path.Combine(folder, Settings.Default.DB_PREFIX + bukenName + ".mdf"));
        }

        /// <summary>Extracts the archive (LHA) into outputDir; null when it fails.</summary>
        public static string[] Decompression(string targetFilePath, string outputDir)
        {
            try
            {
                Directory.CreateDirectory(outputDir);
                var info = new ProcessStartInfo("lha", $"xqfw=\"{Path.GetFullPath(outputDir)}\" \"{Path.GetFullPath(targetFilePath)}\"") { UseShellExecute = false };
                using (var process = Process.Start(info))
                {
                    process.WaitForExit();
                    return process.ExitCode == 0 ? Directory.GetFiles(outputDir) : null;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
