/*
 * Shared data-layer helpers: a per-user registry key for settings, a reflection-based text dump of
 * any object, a lazy list splitter for batching, and a single stored-procedure call through
 * Dapper. The only shared state is the settings key; the methods can be called in any order.
 */
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Text;
using Dapper;
using Microsoft.Win32;
using Newtonsoft.Json;
namespace DataModel
{
    public static class GlobalModels
    {
        /// <summary>
        /// Created or opened under HKEY_CURRENT_USER the first time the class is used.
        /// </summary>
        public static RegistryKey SettingsAppRoot { get; set; } = Registry.CurrentUser.CreateSubKey("SOFTWARE\\BrimerioRetail\\Settings");
        public static string ObjectToString(object obj)
        {
            if (obj == null) return string.Empty;

            var result = new StringBuilder();
            var type = obj.GetType();


            // Strings are excluded because they also implement IEnumerable. Items are joined with
            // no separator, and non-value items are rendered recursively.
            if (typeof(IEnumerable).IsAssignableFrom(type) && type != typeof(string))
            {
                foreach (var item in (IEnumerable)obj)
                {
                    
                    string itemString = item is string || item is ValueType ? item.ToString() : ObjectToString(item);
                    result.Append(itemString);
                }
                return result.ToString();
            }




            foreach (var prop in type.GetProperties())
            {
                string propName = prop.Name;
                var propValue = prop.GetValue(obj);

                JsonPropertyAttribute jsonPropertyAttribute = prop.GetCustomAttribute<JsonPropertyAttribute>();
                if (jsonPropertyAttribute != null)
                {
                    // A JSON property name takes precedence over the CLR name. Underscores then
                    // become spaces, so First_Name prints as "First Name: ...".
                    propName = jsonPropertyAttribute.PropertyName ?? prop.Name;
                }
                propName = propName.Replace("_", " ");

                // Null values and empty strings produce no output at all.
                if (propValue != null)
                {
                    // Skip empty strings
                    if (propValue is string  str && string.IsNullOrEmpty(str))
                    {
                        continue;

                    }

                    // Simple values become "Name: value" lines. Other objects are flattened
                    // recursively with no heading line, so they appear inline in the parent's
                    // text.
                    if (prop.PropertyType.IsPrimitive || prop.PropertyType == typeof(string) || prop.PropertyType == typeof(DateTime) || propValue is ValueType)
                    {
                        result.AppendLine($"{propName}: {propValue}");
                    }
                    else
                    {
                        var propString = ObjectToString(propValue); // Recursion for complex types, including enumerables
                        result.Append(propString);
                    }
                }
            }

            return result.ToString();
        }
        public static IEnumerable<List<T>> SplitList<T>(List<T> bigList, int nSize = 1000)
        {
            // Yields chunks lazily. For example, 2500 items with nSize 1000 give chunks of 1000,
            // 1000 and 500, and an empty list yields nothing.
            for (int i = 0; i < bigList.Count; i += nSize)
            {
                var item = bigList.GetRange(i, Math.Min(nSize, bigList.Count - i));

                yield return item;
            }
        }

        public static async Task SaveData<T>(string storedProcedure, T parameter)
        {
            using IDbConnection db = new SqlConnection(Data.DB_Connection_Helper_Classes.SqlCon.ReadCon());
            // Dapper maps the parameter's properties to procedure parameters and opens the
            // connection itself.
            await db.ExecuteAsync(storedProcedure, parameter, commandType: CommandType.StoredProcedure);
        }
    }
  
}
