using System.Data.SQLite;

namespace SellaVia.Common.Util.Mode
{
    public class SQLiteHelper
    {
        /// <summary>
        /// Lock held while a database file is changed.
        /// </summary>
        public static readonly object LockerHelper = new object();

        public static string GetSqliteConnectStr(string sqliteFile)
        {
            return new SQLiteConnectionStringBuilder { DataSource = sqliteFile }.ToString();
        }
    }
}
