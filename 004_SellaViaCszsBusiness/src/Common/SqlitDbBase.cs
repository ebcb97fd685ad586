/*
 * Builds parameterized SQL UPDATE and INSERT text by reflecting over a model's public properties.
 * Each property name is used as both the column name and the @-parameter name, so the text only
 * works when it is run with that same model as the parameter object. Properties whose type is
 * exactly List<object> are left out.
 */
#region

using System.Collections.Generic;
using System.Data.SqlClient;
using System.Reflection;
using System.Text;
using Dapper;
using SellaVia.Cszs.Mode;

#endregion

namespace SellaVia.Cszs.Business.Common
{
    public class SqlitDbBase
    {
        public string conStr = "";

        public static string GetUpdateStr(object model, string tableName)
        {
            var sb = new StringBuilder();
            var objType = model.GetType();
            var propertyInfos = objType.GetProperties();
            sb.Append("update " + tableName + " set ");
            foreach (var item in propertyInfos)
            {
                if (item.PropertyType != typeof (List<object>))
                {
                    sb.Append(item.Name + "=@" + item.Name + ",");
                }
            }
            // Trim removes the trailing comma. Any Id property is also included in the SET list.
            // For a model with Id and Name: "update T set Id=@Id,Name=@Name where Id=@Id".
            var cmdText = sb.ToString().Trim(',') + " where Id=@Id";
            return cmdText;
        }

        public static string GetInsertStr(object model, string tableName)
        {
            var sb = new StringBuilder();
            var objType = model.GetType();
            var propertyInfos = objType.GetProperties();
            var parameterList = new List<SqlParameter>();
            sb.Append("insert into " + tableName ?? "");
            var parBulider = new StringBuilder();
            parBulider.Append(" (");
            var parValuebBulider = new StringBuilder();
            parValuebBulider.Append("VALUES (");
            foreach (var item in propertyInfos)
            {
                if (item.PropertyType != typeof (List<object>))
                {
                    parBulider.Append(item.Name + ",");
                    parValuebBulider.Append("@" + item.Name + ",");
                }
            }
            // The column list and the VALUES list are built in the same property order, so they
            // line up. For Id and Name: "insert into T (Id,Name)VALUES (@Id,@Name)".
            var parStr = parBulider.ToString().Trim(',') + ")";
            var parValueStr = parValuebBulider.ToString().Trim(',') + ")";
            sb.Append(parStr);
            sb.Append(parValueStr);
            var cmdText = sb.ToString();
            return cmdText;
        }
    }
}
