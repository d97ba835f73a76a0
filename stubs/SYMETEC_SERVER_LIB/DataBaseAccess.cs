// Stand-in for the maker's framework library SYMETEC_SERVER_LIB (not available here):
// runs a stored procedure of the MariaDB server that stands in for SQL Server.
// Parameters are bound by name; a table-valued parameter becomes a temporary table of its name;
// the procedure sets @RETURN_VALUE where the T-SQL would RETURN a value.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using MySqlConnector;

namespace SYMETEC_SERVER_LIB.DataBase
{
    public class DataBaseAccess : IDisposable
    {
        private readonly MySqlConnection connection;
        private readonly MySqlConnectionStringBuilder builder;
        private readonly string procedureName;
        private readonly List<KeyValuePair<string, object>> parameters = new List<KeyValuePair<string, object>>();
        private readonly List<KeyValuePair<string, DataTable>> tables = new List<KeyValuePair<string, DataTable>>();

        /// <summary>The value the procedure left in @RETURN_VALUE; kept after Dispose.</summary>
        public int ReturnValue { get; private set; }

        /// <param name="instanceName">host, or host,port, as SQL Server names an instance</param>
        public DataBaseAccess(string procedureName, string instanceName, string userName, string password, string dataBaseName)
        {
            this.procedureName = procedureName;
            var server = (instanceName ?? "").Split(',');
            builder = new MySqlConnectionStringBuilder
            {
                Server = server[0].Trim(),
                UserID = userName,
                Password = password,
                Database = dataBaseName,
                CharacterSet = "utf8mb4",
                AllowUserVariables = true,
                DefaultCommandTimeout = 600,
            };
            if (server.Length > 1) builder.Port = uint.Parse(server[1].Trim());
            connection = new MySqlConnection(builder.ConnectionString);
            connection.Open();
        }

        public void SetParam(string paramName, SqlDbType paramType, object value = null)
        {
            if (paramType == SqlDbType.Structured)
                tables.Add(new KeyValuePair<string, DataTable>(paramName, (DataTable)value));
            else
                parameters.Add(new KeyValuePair<string, object>(paramName, value is Enum ? Convert.ToInt32(value) : value));
        }

        /// <summary>Runs the procedure, discarding its rows.</summary>
        public void ExecProcedure()
        {
            Run(reader => { });
        }

        /// <summary>Runs the procedure and maps the columns of its first result to T's properties by name.</summary>
        public IEnumerable<T> ExecProcedure<T>() where T : new()
        {
            var list = new List<T>();
            Run(reader =>
            {
                var properties = Enumerable.Range(0, reader.FieldCount)
                    .Select(i => typeof(T).GetProperty(reader.GetName(i), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase))
                    .ToArray();
                while (reader.Read())
                {
                    var item = new T();
                    for (var i = 0; i < properties.Length; i++)
                    {
                        if (properties[i] == null || !properties[i].CanWrite || reader.IsDBNull(i)) continue;
                        properties[i].SetValue(item, ConvertValue(reader.GetValue(i), properties[i].PropertyType), null);
                    }
                    list.Add(item);
                }
            });
            return list;
        }

        private static object ConvertValue(object value, Type type)
        {
            var target = Nullable.GetUnderlyingType(type) ?? type;
            if (target.IsInstanceOfType(value)) return value;
            if (target.IsEnum) return Enum.ToObject(target, Convert.ToInt32(value));
            if (target == typeof(bool) && value is string text) return text == "1" || text.Equals("true", StringComparison.OrdinalIgnoreCase);
            if (target == typeof(Guid)) return value is byte[] bytes ? new Guid(bytes) : Guid.Parse(value.ToString());
            return Convert.ChangeType(value, target);
        }

        private void Run(Action<MySqlDataReader> read)
        {
            if (SystemProcedure.Run(connection, builder, procedureName, parameters.GroupBy(p => p.Key).ToDictionary(g => g.Key, g => g.Last().Value))) return;
            var declared = new List<string>();
            using (var command = new MySqlCommand(
                "SELECT PARAMETER_NAME FROM information_schema.PARAMETERS WHERE BINARY SPECIFIC_SCHEMA = BINARY DATABASE() AND SPECIFIC_NAME = @name AND PARAMETER_MODE IS NOT NULL ORDER BY ORDINAL_POSITION", connection))
            {
                command.Parameters.AddWithValue("@name", procedureName);
                using (var reader = command.ExecuteReader())
                    while (reader.Read()) declared.Add(reader.GetString(0));
            }
            foreach (var parameter in parameters)
                if (!declared.Contains(parameter.Key, StringComparer.OrdinalIgnoreCase))
                    throw new ArgumentException($"Procedure {procedureName} has no parameter {parameter.Key}.");

            foreach (var table in tables) CreateTemporaryTable(table.Key, table.Value);
            Execute("SET @RETURN_VALUE = 0");

            using (var command = new MySqlCommand($"CALL `{procedureName}`({string.Join(", ", declared.Select((name, i) => "@p" + i))})", connection))
            {
                for (var i = 0; i < declared.Count; i++)
                {
                    var set = parameters.Where(p => p.Key.Equals(declared[i], StringComparison.OrdinalIgnoreCase)).ToList();
                    command.Parameters.AddWithValue("@p" + i, set.Count == 0 ? DBNull.Value : set.Last().Value ?? DBNull.Value);
                }
                using (var reader = command.ExecuteReader())
                {
                    read(reader);
                    while (reader.NextResult()) { }
                }
            }
            using (var command = new MySqlCommand("SELECT @RETURN_VALUE", connection))
            {
                var value = command.ExecuteScalar();
                ReturnValue = value == null || value is DBNull ? 0 : Convert.ToInt32(value);
            }
        }

        private void CreateTemporaryTable(string name, DataTable table)
        {
            Execute($"DROP TEMPORARY TABLE IF EXISTS `{name}`");
            var columns = table.Columns.Cast<DataColumn>().ToList();
            Execute($"CREATE TEMPORARY TABLE `{name}` ({string.Join(", ", columns.Select(c => $"`{c.ColumnName}` {SqlType(c.DataType)} NULL"))})");
            if (columns.Count == 0) return;
            foreach (DataRow row in table.Rows)
            {
                using (var command = new MySqlCommand(
                    $"INSERT INTO `{name}` VALUES ({string.Join(", ", columns.Select((c, i) => "@c" + i))})", connection))
                {
                    for (var i = 0; i < columns.Count; i++) command.Parameters.AddWithValue("@c" + i, row[i]);
                    command.ExecuteNonQuery();
                }
            }
        }

        private static string SqlType(Type type)
        {
            if (type == typeof(int) || type == typeof(short) || type == typeof(byte)) return "INT";
            if (type == typeof(long)) return "BIGINT";
            if (type == typeof(bool)) return "TINYINT(1)";
            if (type == typeof(decimal)) return "DECIMAL(28,8)";
            if (type == typeof(double) || type == typeof(float)) return "DOUBLE";
            if (type == typeof(DateTime)) return "DATETIME(3)";
            if (type == typeof(byte[])) return "LONGBLOB";
            return "LONGTEXT";
        }

        private void Execute(string sql)
        {
            using (var command = new MySqlCommand(sql, connection)) command.ExecuteNonQuery();
        }

        public void Dispose()
        {
            connection.Dispose();
        }
    }
}
