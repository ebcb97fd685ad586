/*
 * Locates, opens and creates on demand the SQLite databases kept per taxpayer directory, per disk
 * and per year. GetSqliteConnstr builds the file path, creates the database under SQLiteHelper's
 * lock when the file is missing, and returns a connection string. Other business classes call it
 * before writing and use GetSqliteFilePath for read-only existence checks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Dapper;
using SellaVia.Cszs.Business.RunCheckUpdate;
using SellaVia.Cszs.Business.SqliteDB;
using SellaVia.Cszs.Mode.InvoiceManagement;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;

namespace SellaVia.Cszs.Business.UserLogin
{
    /// <summary>
    /// 每个纳税人、每个税控盘、每年一个数据库：<persionDir>\<year>\<skpbh>.s3db
    /// </summary>
    public class UserLoginBusiness
    {
        public static string GetSqliteFilePath(int year, string persionDir, string skpbh)
        {
            return persionDir + "\\" + year + "\\" + skpbh + ".s3db";
        }

        public static string GetSqliteConnectStr(string sqlitFile)
        {
            return SQLiteHelper.GetSqliteConnectStr(sqlitFile);
        }

        /// <summary>
        /// 当年的数据库
        /// </summary>
        public static string GetSqliteConnectStr(string persionDir, string skpbh)
        {
            return GetSqliteConnstr(DateTime.Now.Year, persionDir, skpbh);
        }

        /// <summary>
        /// 数据库不存在时新建：建版本表，再执行全部升级脚本
        /// </summary>
        public static string GetSqliteConnstr(int year, string persionDir, string skpbh)
        {
            string file = GetSqliteFilePath(year, persionDir, skpbh);
            // The existence check and the creation happen under one lock, so two threads cannot
            // both build the same file.
            lock (SQLiteHelper.LockHelper)
            {
                if (!File.Exists(file))
                {
                    CreateDb(file);
                }
            }
            return GetSqliteConnectStr(file);
        }

        private static void CreateDb(string file)
        {
            // Creates the year folder when it is missing; if it already exists, nothing changes.
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            using (IDbConnection conn = new SQLiteConnection(GetSqliteConnectStr(file)))
            {
                conn.Open();
                conn.Execute("create table T_DBVersion(Id varchar(50),gxbbh varchar(50),gxsm varchar(500),gxrq datetime,sftb bit,tbsj datetime,VersionCode datetime)");
            }
            var sqlFiles = new List<string>();
            var versions = new List<T_DBVersion>();
            string tipMsg = "";
            DbUpdateHelper helper = DbUpdateHelper.GetSingleton();
            // Only the last element of versions is handed to the update, together with every
            // script file: three versions give Skip(2), which keeps the last one, and an empty
            // list passes through as empty.
            if (!helper.CheckIsHaveDbUpdate(file, ref sqlFiles, ref versions, ref tipMsg)
                || !helper.UpdateDBVersion(file, versions.Skip(versions.Count - 1).ToList(), sqlFiles))
            {
                // Pooled connections can keep the file open. Clearing the pools lets File.Delete
                // succeed, and deleting the half-built file makes the next call see no file and
                // try creating it again.
                SQLiteConnection.ClearAllPools();
                File.Delete(file);
                throw new Exception("创建数据库失败:" + file);
            }
        }

        /// <summary>
        /// Returns the first registration row, or null when the table is empty.
        /// </summary>
        public T_RegSkpxx QuerySkpxx(string connStr)
        {
            using (IDbConnection conn = new SQLiteConnection(connStr))
            {
                conn.Open();
                return conn.Query<T_RegSkpxx>("select * from T_RegSkpxx").FirstOrDefault();
            }
        }
    }
}
