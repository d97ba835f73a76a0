using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text;
using K_FN_COMMON_LIB.Constant;
using K_FN_COMMON_LIB.DataObject.DObject;
using K_FN_SERVER.Properties;
using SYMETEC_SERVER_LIB.DataBase;
using SYMETEC_SERVER_LIB.Constant;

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
                    return dataBaseAccess.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS;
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
        /// Detaches by version: V9, the V8 database bukenName (its file name) that the V9 import
        /// attached from filePath; V9_N, the Ver9 database "F90_" + bukenName, attached from filePath.
        /// </summary>
        public static bool ProcDetach(DObjDBConnectionInfo con, string bukenName, string filePath, FnCommonConstant.DETACH_VER ver)
        {
            return detach(con, (ver == FnCommonConstant.DETACH_VER.V9 ? string.Empty : "F90_") + bukenName);
        }

        private static bool detach(DObjDBConnectionInfo con, string dbName)
        {
            try
            {
                using (var dataBaseAccess = new DataBaseAccess("sp_detach_db", con.InstanceName, con.UserName, con.Password, null))
                {
                    dataBaseAccess.SetParam("dbname", SqlDbType.NVarChar, dbName);
                    dataBaseAccess.ExecProcedure();
                    return dataBaseAccess.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS;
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

        /// <summary>
        /// Extracts the archive (LHA) into outputDir, each file under the name stored in its header
        /// (CP932; lha would lower-case it or leave it undecoded): lha tests the archive and prints
        /// the files one after another; null when it fails.
        /// </summary>
        public static string[] Decompression(string targetFilePath, string outputDir)
        {
            try
            {
                Directory.CreateDirectory(outputDir);
                Process lha(string command) => Process.Start(new ProcessStartInfo("lha", $"{command} \"{Path.GetFullPath(targetFilePath)}\"") { UseShellExecute = false, RedirectStandardOutput = true });
                using (var test = lha("tq"))
                {
                    test.WaitForExit();
                    if (test.ExitCode != 0) return null;
                }
                var output = new MemoryStream();
                using (var print = lha("pq"))
                {
                    print.StandardOutput.BaseStream.CopyTo(output);
                    print.WaitForExit();
                }
                var data = output.ToArray();
                var archive = File.ReadAllBytes(targetFilePath);
                var printed = 0;
                // a header of level 0/1 holds the name after its length (21), one of level 1/2 may hold it in an extended header (1)
                for (int at = 0, level; archive[at] != 0; at += (level < 2 ? archive[at] + 2 : BitConverter.ToUInt16(archive, at)) + BitConverter.ToInt32(archive, at + 7))
                {
                    level = archive[at + 20];
                    var name = level < 2 ? Encoding.GetEncoding(932).GetString(archive, at + 22, archive[at + 21]) : null;
                    for (int ext = level == 1 ? at + archive[at] : at + 24, size; level > 0 && (size = BitConverter.ToUInt16(archive, ext)) != 0; ext += size)
                        if (archive[ext + 2] == 1) name = Encoding.GetEncoding(932).GetString(archive, ext + 3, size - 3);
                    using (var file = File.Create(Path.Combine(outputDir, Path.GetFileName(name))))
                        file.Write(data, printed, BitConverter.ToInt32(archive, at + 11));
                    printed += BitConverter.ToInt32(archive, at + 11);
                }
                return printed == data.Length ? Directory.GetFiles(outputDir) : null;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
