/*
 * Finds the .s3db SQLite files under CszsParamConfig.PresonFolder and builds a connection string
 * for each. It can also read the distinct three-character prefixes of swjgdm across those files.
 * Every connection string built here takes SqlitePassword. The static LockHelper is the lock that
 * BaseMsgBussiness holds around its database writes.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using Dapper;
using SellaVia.Cszs.Mode.Config;
using SellaVia.Common.Util.Helpers;
using System.Text;
using System;
using System.IO;

namespace SellaVia.Cszs.Business.SqliteDB
{
    public class SQLiteHelper
    {
        /// <summary>
        /// Returns the one static instance created when the type loads; the public constructor
        /// still allows other instances, which hold no state of their own.
        /// </summary>
        public static SQLiteHelper GetSingleton()
        {
            return _dbUpdateHelper;
        }
        private static SQLiteHelper _dbUpdateHelper = new SQLiteHelper();

        public SQLiteHelper()
        {
        }

        /// <summary>
        /// Shared lock object; BaseMsgBussiness holds it while inserting messages or updating read
        /// flags, so those writes do not overlap.
        /// </summary>
        public static object LockHelper = new object();
        public static string SqlitePassword = Encoding.UTF8.GetString(Convert.FromBase64String(""));

        /// <summary>
        /// Keeps, from the names FolderHelper.GetAll collects under the personal folder, those
        /// ending in ".s3db". The check is case-sensitive, so ".S3DB" is skipped.
        /// </summary>
        public List<string> GetSqliteFile()
        {
            List<string> sqlites = new List<string>();
            DirectoryInfo folder = new DirectoryInfo(CszsParamConfig.PresonFolder);
            List<string> filseNames = new List<string>();
            FolderHelper.GetAll(folder, filseNames);
            foreach (string filseName in filseNames)
            {
                if (filseName.EndsWith(".s3db"))
                {
                    sqlites.Add(filseName);
                }
            }
            return sqlites;
        }

        /// <summary>
        /// Each file gets its own connection string; no connection is opened here.
        /// </summary>
        public static string GetSqliteConnectStr(string sqlitFile)
        {
            SQLiteConnectionStringBuilder connectStr = new SQLiteConnectionStringBuilder();
            connectStr = new SQLiteConnectionStringBuilder();
            connectStr.DataSource = sqlitFile;
            // Even an empty password is set on open through sqlite3_key, which a build without encryption lacks.
            if (!string.IsNullOrEmpty(SqlitePassword)) connectStr.Password = SqlitePassword;
            return connectStr.ToString();
        }

        /// <summary>
        /// Opens each database in turn and reads swjgdm from T_RegSkpxx. A value longer than three
        /// characters adds its first three, each kept once in the order found. "1234567" and
        /// "1239999" give a single "123", and a value of exactly three characters fails the length
        /// check and is skipped.
        /// </summary>
        public List<string> GetAddressCodes()
        {
            List<string> addCodes = new List<string>();
            foreach (string file in GetSqliteFile())
            {
                string connectStr = GetSqliteConnectStr(file);
                using (SQLiteConnection conn = new SQLiteConnection(connectStr))
                {
                    conn.Open();
                    string sql = "select swjgdm from  T_RegSkpxx";
                    // ExecuteScalar yields only the first row's value, so other rows in the table
                    // are ignored.
                    string swjgdm = conn.ExecuteScalar<string>(sql);
                    if (!string.IsNullOrEmpty(swjgdm) && swjgdm.Length > 3)
                    {
                        string addcode = swjgdm.Substring(0, 3);
                        var equalCode = addCodes.Find(p => (p == addcode));
                        if (equalCode == null)
                        {
                            addCodes.Add(addcode);
                        }
                    }
                }
            }
            return addCodes;
        }

        /// <summary>
        /// One connection string per .s3db file, in the order GetSqliteFile returns them.
        /// </summary>
        public List<string> GetDbConstrs()
        {
            List<string> connectStrs = new List<string>();
            foreach (string file in GetSqliteFile())
            {
                string connectStr = GetSqliteConnectStr(file);
                connectStrs.Add(connectStr);
            }
            return connectStrs;
        }
    }
}
