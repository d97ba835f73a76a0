// Stand-in for the maker's framework library SYMETEC_COMMON_LIB (not available here):
// conversions of data objects, written from their callers.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;

namespace SYMETEC_COMMON_LIB.Utility
{
    public static class DataObjectUtility
    {
        /// <summary>
        /// Makes a table of the list: one column per public readable property of T (a nullable
        /// type becomes its underlying type, allowing nulls), one row per element.
        /// </summary>
        public static DataTable List2DataTable<T>(this IEnumerable<T> list)
        {
            var table = new DataTable(typeof(T).Name);
            var properties = new List<PropertyInfo>();
            foreach (var property in typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!property.CanRead || property.GetIndexParameters().Length > 0) continue;
                var type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                if (type.IsEnum) type = typeof(int);
                table.Columns.Add(property.Name, type);
                properties.Add(property);
            }
            if (list == null) return table;
            foreach (var item in list)
            {
                var row = table.NewRow();
                foreach (var property in properties)
                {
                    var value = property.GetValue(item, null);
                    row[property.Name] = value == null ? DBNull.Value : value is Enum ? Convert.ToInt32(value) : value;
                }
                table.Rows.Add(row);
            }
            return table;
        }

        /// <summary>Writes the list as XML (XmlSerializer) to folder\fileName.xml.</summary>
        public static void SaveXmlFile<T>(string folder, string fileName, IEnumerable<T> list)
        {
            var items = new List<T>(list ?? new T[0]);
            using (var stream = File.Create(Path.Combine(folder, fileName + ".xml")))
                new XmlSerializer(typeof(List<T>)).Serialize(stream, items);
        }
    }
}
