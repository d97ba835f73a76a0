// Stand-in for SQL Server's bulk copy program bcp.exe (not available here): copies the rows of a
// query to a file (QUERYOUT) or the rows of a file into a table (IN) on the MariaDB server that
// stands in for SQL Server, with the options the server passes:
//   bcp {query|table} {QUERYOUT|IN} file -S host[,port] -d database -o log -U user -P password -c -t, -r\r\n -k
// Character format (-c), UTF-8: fields end with the -t text, rows with the -r text; a NULL is an
// empty field and an empty field is read back as NULL (-k); an empty string is written as "\0".
// The log (-o) tells the rows copied or the error; the exit code is 0 on success, 1 on failure.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using MySqlConnector;

internal static class Program
{
    private static int Main(string[] args)
    {
        // started as <D>\110\Tools\Binn\bcp.exe, the runtime does not look beside it for the libraries
        AppDomain.CurrentDomain.AssemblyResolve += (sender, e) =>
            Assembly.LoadFrom(Path.Combine(Path.GetDirectoryName(typeof(Program).Assembly.Location), new AssemblyName(e.Name).Name + ".dll"));
        return Run(args);
    }

    private static int Run(string[] args)
    {
        var options = new Dictionary<string, string>();
        for (var i = 3; i < args.Length; i++)
        {
            var name = args[i].Substring(1, 1);
            options[name] = "SdoUP".Contains(name) && args[i].Length == 2 ? args[++i] : args[i].Substring(2);
        }
        var log = new StringBuilder();
        try
        {
            var server = options["S"].Split(',');
            var builder = new MySqlConnectionStringBuilder
            {
                Server = server[0], UserID = options["U"], Password = options["P"], Database = options["d"], CharacterSet = "utf8mb4",
            };
            if (server.Length > 1) builder.Port = uint.Parse(server[1]);
            using (var connection = new MySqlConnection(builder.ConnectionString))
            {
                connection.Open();
                var field = Terminator(options.TryGetValue("t", out var t) ? t : "\\t");
                var row = Terminator(options.TryGetValue("r", out var r) ? r : "\\n");
                var rows = args[1].Equals("QUERYOUT", StringComparison.OrdinalIgnoreCase)
                    ? QueryOut(connection, args[0], args[2], field, row)
                    : In(connection, args[0], args[2], field, row);
                log.AppendLine($"{rows} rows copied.");
            }
            return 0;
        }
        catch (Exception e)
        {
            log.AppendLine(e.Message);
            return 1;
        }
        finally
        {
            if (options.TryGetValue("o", out var output)) File.WriteAllText(output, log.ToString());
        }
    }

    /// <summary>A terminator as written (\r, \n, \t); Mono's argument splitting drops the backslashes (-r\r\n arrives as "rn").</summary>
    private static string Terminator(string text) => text.Contains("\\")
        ? text.Replace("\\r", "\r").Replace("\\n", "\n").Replace("\\t", "\t")
        : text.All(c => "rnt".IndexOf(c) >= 0) ? string.Concat(text.Select(c => c == 'r' ? "\r" : c == 'n' ? "\n" : "\t")) : text;

    private static int QueryOut(MySqlConnection connection, string query, string file, string field, string row)
    {
        var rows = 0;
        using (var command = new MySqlCommand(query, connection))
        using (var reader = command.ExecuteReader())
        using (var writer = new StreamWriter(file, false, new UTF8Encoding(false)))
            for (; reader.Read(); rows++)
            {
                writer.Write(string.Join(field, Enumerable.Range(0, reader.FieldCount).Select(i =>
                {
                    if (reader.IsDBNull(i)) return "";
                    var value = reader.GetValue(i);
                    var text = value is DateTime date ? date.ToString("yyyy-MM-dd HH:mm:ss.fff") : value is bool flag ? (flag ? "1" : "0") : Convert.ToString(value, CultureInfo.InvariantCulture);
                    return text.Length == 0 ? "\0" : text;
                })));
                writer.Write(row);
            }
        return rows;
    }

    private static int In(MySqlConnection connection, string table, string file, string field, string row)
    {
        var lines = File.ReadAllText(file, Encoding.UTF8).Split(new[] { row }, StringSplitOptions.None);
        var rows = 0;
        using (var transaction = connection.BeginTransaction())
        {
            foreach (var line in lines.Take(lines.Length - 1))
            {
                var values = line.Split(new[] { field }, StringSplitOptions.None);
                using (var command = new MySqlCommand($"INSERT INTO `{table.Replace("`", "``")}` VALUES ({string.Join(", ", values.Select((v, i) => "@p" + i))})", connection, transaction))
                {
                    for (var i = 0; i < values.Length; i++)
                        command.Parameters.AddWithValue("@p" + i, values[i].Length == 0 ? (object)DBNull.Value : values[i] == "\0" ? "" : values[i]);
                    command.ExecuteNonQuery();
                }
                rows++;
            }
            transaction.Commit();
        }
        return rows;
    }
}
