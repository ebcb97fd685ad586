using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace SellaVia.Common.Util.Helpers
{
    public static class ListHelper
    {
        /// <summary>
        /// One column per public property of the items (of their runtime type), one row per item.
        /// </summary>
        public static DataTable ToDataTable<T>(List<T> list)
        {
            DataTable table = new DataTable();
            Type type = list.Count > 0 && list[0] != null ? list[0].GetType() : typeof(T);
            PropertyInfo[] props = type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.GetIndexParameters().Length == 0).ToArray();
            foreach (PropertyInfo p in props)
                table.Columns.Add(p.Name, Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType);
            foreach (T item in list)
                table.Rows.Add(props.Select(p => p.GetValue(item, null) ?? DBNull.Value).ToArray());
            return table;
        }

        /// <summary>
        /// The same items in random order.
        /// </summary>
        public static List<T> GetRandomList<T>(List<T> list)
        {
            Random random = new Random();
            return list.OrderBy(p => random.Next()).ToList();
        }
    }
}
