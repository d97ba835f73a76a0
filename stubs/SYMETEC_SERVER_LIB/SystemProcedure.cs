// Part of the SYMETEC_SERVER_LIB stand-in: SQL Server's system procedures for database files,
// emulated on MariaDB. A database file (.mdf) holds the database as MariaDB SQL (what
// mariadb-dump writes, with routines); its .ldf is an empty companion file. Where each attached
// database's file lies is kept in master.master_files, as SQL Server keeps it.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using MySqlConnector;

namespace SYMETEC_SERVER_LIB.DataBase
{
    internal static class SystemProcedure
    {
        /// <summary>Runs sp_attach_db / sp_detach_db; false when procedureName is no such procedure.</summary>
        public static bool Run(MySqlConnection connection, MySqlConnectionStringBuilder builder, string procedureName, IDictionary<string, object> parameters)
        {
            if (procedureName != "sp_attach_db" && procedureName != "sp_detach_db") return false;
            Execute(connection, "CREATE DATABASE IF NOT EXISTS master; CREATE TABLE IF NOT EXISTS master.master_files (name VARCHAR(128) PRIMARY KEY, physical_name TEXT NOT NULL)");
            var dbName = (string)parameters["dbname"];
            if (procedureName == "sp_attach_db")
            {
                var file = LocalPath((string)parameters["filename1"]);
                if (!File.Exists(file)) throw new FileNotFoundException("Database file not found.", file);
                Execute(connection, $"CREATE DATABASE `{dbName.Replace("`", "``")}`");
                try
                {
                    Client(builder, "mariadb", dbName, file, null);
                }
                catch
                {
                    Execute(connection, $"DROP DATABASE `{dbName.Replace("`", "``")}`");
                    throw;
                }
                Execute(connection, "REPLACE INTO master.master_files VALUES (@name, @file)", dbName, file);
            }
            else
            {
                string file;
                using (var command = new MySqlCommand("SELECT physical_name FROM master.master_files WHERE name = @name", connection))
                {
                    command.Parameters.AddWithValue("@name", dbName);
                    file = command.ExecuteScalar() as string ?? throw new InvalidOperationException($"Database {dbName} is not attached.");
                }
                Client(builder, "mariadb-dump", dbName, null, file);
                File.WriteAllBytes(Path.ChangeExtension(file, ".ldf"), new byte[0]);
                Execute(connection, $"DROP DATABASE `{dbName.Replace("`", "``")}`");
                Execute(connection, "DELETE FROM master.master_files WHERE name = @name", dbName);
            }
            return true;
        }

        /// <summary>A path as the server's caller writes it (backslashes), on this machine.</summary>
        internal static string LocalPath(string path) => Path.GetFullPath(path.Replace('\\', '/'));

        private static void Execute(MySqlConnection connection, string sql, string name = null, string file = null)
        {
            using (var command = new MySqlCommand(sql, connection))
            {
                command.Parameters.AddWithValue("@name", name);
                command.Parameters.AddWithValue("@file", file);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>Runs the MariaDB client tool on the database, reading input from or writing output to a file.</summary>
        private static void Client(MySqlConnectionStringBuilder builder, string tool, string dbName, string input, string output)
        {
            var dump = tool == "mariadb-dump" ? "--routines --triggers --skip-add-locks --skip-comments " : "";
            var info = new ProcessStartInfo(tool,
                $"-h{builder.Server} -P{builder.Port} -u{builder.UserID} --default-character-set=utf8mb4 {dump}\"{dbName}\"")
            {
                UseShellExecute = false,
                RedirectStandardInput = input != null,
                RedirectStandardOutput = output != null,
                RedirectStandardError = true,
            };
            info.EnvironmentVariables["MYSQL_PWD"] = builder.Password;
            using (var process = Process.Start(info))
            {
                var error = process.StandardError.ReadToEndAsync();
                if (input != null)
                {
                    using (var file = File.OpenRead(input)) file.CopyTo(process.StandardInput.BaseStream);
                    process.StandardInput.Close();
                }
                if (output != null)
                    using (var file = File.Create(output)) process.StandardOutput.BaseStream.CopyTo(file);
                process.WaitForExit();
                if (process.ExitCode != 0) throw new InvalidOperationException($"{tool}: {error.Result}");
            }
        }
    }
}
