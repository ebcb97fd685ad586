/*
 * Upgrades the application's SQLite database files by running version-gated SQL scripts against
 * them. The eagerly created singleton scans the personal folder for .s3db files and the updater
 * folder for .sql scripts once, when the class is first used. For each database,
 * CheckIsHaveDbUpdate reads the highest version recorded in T_DBVersion, queues the scripts and
 * version rows for every threshold at or below it, and resolves script names against the scanned
 * list. UpdateDBVersion then runs those scripts statement by statement and inserts the version
 * rows in one transaction. Checks and updates hold SQLiteHelper.LockerHelper. Calling
 * CheckIsHaveUpdate before StartUpdateDb matters: only it adds a freshly copied personal database
 * to the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SellaVia.ImportInvoiceLauncher.Config;
using SellaVia.Common.Util.Helpers;
using System.IO;
using SellaVia.Cszs.Mode.InvoiceManagement;
using System.Data.SQLite;
using NLog;
using Dapper;
using System.Data;
using System.Threading;
using SellaVia.Common.Util.Mode;


namespace SellaVia.ImportInvoiceLauncher.Bll
{
    public class DbUpdateHelper
    {
        #region 单例
        /// <summary>
        /// Built during type initialisation, so the constructor's folder scan runs once; databases
        /// created later are only picked up through CheckIsHaveUpdate.
        /// </summary>
        private static DbUpdateHelper _dbUpdateHelper = new DbUpdateHelper();
        public static DbUpdateHelper GetSingleton()
        {
            return _dbUpdateHelper;
        }
        #endregion


        /// <summary>
        /// Database files are kept only when the script folder exists; otherwise both lists stay
        /// empty and every later check finds nothing to do.
        /// </summary>
        public DbUpdateHelper()
        {
            List<string> paths = new List<string>();

            DirectoryInfo presonfi = new DirectoryInfo(IskpParamConfig.PresonFolder);

            if (presonfi.Exists)
            {
                FolderHelper.GetAll(presonfi, paths);
            }

            if (Directory.Exists(IskpParamConfig.UpdaterSqlSciptFolder))
            {
                // The extension test is case-sensitive, so a script named with ".SQL" is not
                // listed and later resolves to nothing.
                _allSqlFile = Directory.GetFiles(IskpParamConfig.UpdaterSqlSciptFolder).Where(s => s.EndsWith(".sql")).ToList();

                foreach (var p in paths)
                {
                    if (p.EndsWith(".s3db"))
                    {
                        _dbFiles.Add(p);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when at least one queued script file was found. The ref lists receive
        /// the scripts and version rows to apply, and tipMsg is appended to, never reset, so
        /// callers share one message across databases.
        /// </summary>
        private bool CheckIsHaveDbUpdate(string dbFile, ref List<string> needUpdateSqlFile, ref List<T_DBVersion> dbversions, ref string tipMsg)
        {
            lock (SQLiteHelper.LockerHelper)
            {
                string strcon = SQLiteHelper.GetSqliteConnectStr(dbFile);

                Version thisVer = GetDbVersion(strcon, dbFile);

                List<string> needUpdateBbxPdf = new List<string>();


                if (!Directory.Exists(IskpParamConfig.PresonFolder))
                {
                    Directory.CreateDirectory(IskpParamConfig.PresonFolder);
                }

                // Creates the personal database from the system copy if it is missing, so it
                // exists before any update runs.
                if (!File.Exists(IskpParamConfig.PresonSqliteFilePath))
                {
                    File.Copy(IskpParamConfig.SysSqliteDb, IskpParamConfig.PresonSqliteFilePath);
                }


                if (thisVer <= new Version("0.0.0.9"))
                {
                    var dbver = new T_DBVersion();

                    dbver.gxbbh = "0.0.0.10";


                    dbver.gxsm = "Add 扩展字段";

                    needUpdateBbxPdf.AddRange(new string[] { "2017.8.28.sql" });

                    dbversions.Add(dbver);


                    tipMsg += "\r\n" + dbver.gxsm;
                }


                if (thisVer <= new Version("0.0.0.10"))
                {
                    var dbver = new T_DBVersion();

                    dbver.gxbbh = "0.0.0.12";


                    dbver.gxsm = "Add 扩展字段";

                    needUpdateBbxPdf.AddRange(new string[] { "2017.9.11.sql" });

                    dbversions.Add(dbver);


                    tipMsg += "\r\n" + dbver.gxsm;
                }

                if (thisVer <= new Version("0.0.0.12"))
                {
                    var dbver = new T_DBVersion();

                    dbver.gxbbh = "0.0.0.13";


                    dbver.gxsm = "Add pdf_item_key";

                    needUpdateBbxPdf.AddRange(new string[] { "2017.9.14.sql" });

                    dbversions.Add(dbver);


                    tipMsg += "\r\n" + dbver.gxsm;
                }

                // The separating newline is added only when at least one version note was written.
                if (!string.IsNullOrEmpty(tipMsg))
                {
                    tipMsg += "\r\n";
                }


                //更新报销扩展
                foreach (var p in needUpdateBbxPdf)
                {
                    // GetSqlFile returns an empty string when no name matches; File.Exists then
                    // fails and the script is only logged as missing.
                    var tempfile = GetSqlFile(_allSqlFile, p);

                    if (System.IO.File.Exists(tempfile))
                    {
                        needUpdateSqlFile.Add(tempfile);
                        tipMsg += "\r\n" + p;
                    }
                    else
                    {
                        LogManager.GetCurrentClassLogger().Warn("加载升级脚本异常:" + tempfile + "\r\n" + p);
                    }

                }

                // If none of the queued scripts resolved, false is returned and the queued version
                // rows are never written.
                if (needUpdateSqlFile.Count <= 0)
                {
                    return false;
                }

            }


            return true;

        }


        /// <summary>
        /// Returns the accumulated notes as soon as one database has scripts to run. Notes from
        /// earlier databases whose scripts were missing stay in the text, so a non-empty result can
        /// also come back when nothing will be applied.
        /// </summary>
        public string CheckIsHaveUpdate()
        {
            if (!Directory.Exists(IskpParamConfig.PresonFolder))
            {
                Directory.CreateDirectory(IskpParamConfig.PresonFolder);
            }

            if (!File.Exists(IskpParamConfig.PresonSqliteFilePath))
            {
                File.Copy(IskpParamConfig.SysSqliteDb, IskpParamConfig.PresonSqliteFilePath);
                // Mirrors the constructor's rule: the new copy joins the update list only when
                // scripts exist. Once the file exists, later calls skip this branch, so it is
                // added at most once.
                if (_allSqlFile.Count > 0) _dbFiles.Add(IskpParamConfig.PresonSqliteFilePath);
            }

            FpBusinessBase.DeleteDataOverKeepDay();

            string tipMsg = "";

            foreach (var item in _dbFiles)
            {
                List<string> needUpdateSqlFile = new List<string>();

                List<T_DBVersion> dbversions = new List<T_DBVersion>();


                if (this.CheckIsHaveDbUpdate(item, ref needUpdateSqlFile, ref dbversions, ref tipMsg))
                {
                    return tipMsg;
                }
            }
            return tipMsg;
        }

        /// <summary>
        /// Recomputes the work for each database with a fresh message. The first failure throws and
        /// stops the loop: databases already updated stay committed, and later ones are not
        /// touched.
        /// </summary>
        public void StartUpdateDb()
        {
            bool isSuc = false;

            foreach (var item in _dbFiles)
            {
                List<string> needUpdateSqlFile = new List<string>();

                List<T_DBVersion> dbversions = new List<T_DBVersion>();

                string tipMsg = "";

                if (!CheckIsHaveDbUpdate(item, ref needUpdateSqlFile, ref dbversions, ref tipMsg))
                {
                    continue;
                }


                isSuc = UpdateDBVersion(item, dbversions, needUpdateSqlFile);


                if (!isSuc)
                {
                    LogManager.GetCurrentClassLogger().Error("升级数据库失败:" + item);
                    throw new Exception("升级数据库失败:" + item);
                }
                else
                {
                    LogManager.GetCurrentClassLogger().Info("升级数据库成功:" + item);
                }

            }
        }

        /// <summary>
        /// Runs every script and version insert for one database inside a single transaction, in
        /// list order. A script that fails or throws rolls everything back, and the method returns
        /// false.
        /// </summary>
        public bool UpdateDBVersion(string dbFile, List<T_DBVersion> dbversions, List<string> needUpdateSqlFile)
        {
            lock (SQLiteHelper.LockerHelper)
            {
                string strcon = SQLiteHelper.GetSqliteConnectStr(dbFile);

                LogManager.GetCurrentClassLogger().Debug("开始更新数据库" + dbFile + "\r\n" + Newtonsoft.Json.JsonConvert.SerializeObject(needUpdateSqlFile));

                using (IDbConnection cnn = new SQLiteConnection(strcon))
                {
                    cnn.Open();

                    IDbTransaction transaction = cnn.BeginTransaction();

                    try
                    {

                        for (int i = 0; i < needUpdateSqlFile.Count; i++)
                        {
                            // The stream serves only to supply the path; ExecuteSqlInFile opens
                            // its own reader by that name.
                            FileStream sqlfile = File.OpenRead(needUpdateSqlFile[i]);

                            if (!ExecuteSqlInFile(cnn, sqlfile.Name, transaction))
                            {
                                transaction.Rollback();
                                LogManager.GetCurrentClassLogger().Error("更新数据库" + dbFile + "失败！" + needUpdateSqlFile[i]);

                                return false;
                            }

                        }


                        // Dapper binds each @ parameter to the T_DBVersion property of the same
                        // name.
                        string pdtVersionSql = "insert into T_DBVersion (Id,gxbbh,gxsm,gxrq,sftb,tbsj,VersionCode)VALUES (@Id,@gxbbh,@gxsm,@gxrq,@sftb,@tbsj,@VersionCode)";

                        foreach (var dbver in dbversions)
                        {
                            dbver.VersionCode = DateTime.Now;

                            dbver.gxrq = DateTime.Now;

                            // Sleeping between inserts makes each row's VersionCode and gxrq at
                            // least a second apart. Three rows therefore hold the lock for about
                            // three seconds.
                            Thread.Sleep(1000);

                            cnn.Execute(pdtVersionSql, dbver, transaction);
                        }

                        transaction.Commit();


                        LogManager.GetCurrentClassLogger().Info("更新数据库" + dbFile + "成功！");
                        return true;
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        LogManager.GetCurrentClassLogger().Error("更新数据库" + dbFile + "失败！" + ex.ToString());
                        return false;
                    }
                }
            }
        }


        /// <summary>
        /// Takes the maximum over all gxbbh values. Strings that Version cannot parse are skipped
        /// silently, and an empty table gives 0.0.0.0.
        /// </summary>
        public static Version GetDbVersion(string conStr, string filePath)
        {
            using (SQLiteConnection cnn = new SQLiteConnection(conStr))
            {
                cnn.Open();

                var sql = "select gxbbh from  T_DBVersion";

                var versions = cnn.Query<string>(sql);

                Version maxVersion = new Version("0.0.0.0");

                foreach (var v in versions)
                {
                    try
                    {
                        if (maxVersion < new Version(v))
                        {
                            maxVersion = new Version(v);
                        }
                    }
                    catch (Exception)
                    {

                    }
                }


                LogManager.GetCurrentClassLogger().Debug("GetDbVersion:" + maxVersion);

                return maxVersion;
            }
        }


        /// <summary>
        /// Matches on file name only, ignoring case, and returns the full path of the first match.
        /// For example, "2017.9.14.SQL" matches a request for "2017.9.14.sql".
        /// </summary>
        public static string GetSqlFile(List<string> allSqlFile, string sqlFileName)
        {
            foreach (var file in allSqlFile)
            {
                string fileName = Path.GetFileName(file);

                if (fileName.ToUpper() == sqlFileName.ToUpper())
                {
                    return file;
                }
            }

            return "";
        }

        /// <summary>
        /// Reads the script with Encoding.Default and executes each statement in the caller's
        /// transaction. Any exception is logged and returns false. A result of -1 is logged but
        /// does not stop the script.
        /// </summary>
        public static bool ExecuteSqlInFile(IDbConnection conn, string pathToScriptFile, IDbTransaction transaction)
        {
            try
            {
                StreamReader sqlFile = null;

                string sqlLine = "";

                if (!File.Exists(pathToScriptFile))
                {
                    throw new Exception("File " + pathToScriptFile + " does not exists");
                }

                sqlFile = new StreamReader(File.OpenRead(pathToScriptFile), Encoding.Default);

                while ((sqlLine = ReadNextStatementFromStream(sqlFile)) != null)
                {
                    // On Windows, a chunk made of a single blank line, as left after the last ';'
                    // before end of file or a GO, is not executed.
                    if (sqlLine != "\r\n")
                    {
                        var resu = conn.Execute(sqlLine, transaction: transaction);

                        if (resu == -1)
                        {
                            LogManager.GetCurrentClassLogger().Error(sqlLine.Length + "结果：" + resu + "\r\n" + sqlLine);
                        }
                    }
                }


                // The reader is closed only on this success path.
                sqlFile.Close();

                return true;
            }
            catch (Exception ex)
            {
                LogManager.GetCurrentClassLogger().Error("ExecuteSqlInFile:Error in file:" + pathToScriptFile + "\nMessage:" + ex.Message);

                return false;
            }
        }

        /// <summary>
        /// 读取一个完整的sql语句，并且不包含它的终止符;当然也不会包含"GO"这个语句本身。  
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        protected static string ReadNextStatementFromStream(StreamReader reader)
        {
            StringBuilder sbLine = new StringBuilder();

            while (true)
            {
                string lineOfText = reader.ReadLine();

                // At end of file, a pending partial statement is returned. Null is returned only
                // when nothing is pending, and that ends the read loop.
                if (lineOfText == null)
                {
                    if (sbLine.Length > 0)
                        return sbLine.ToString();
                    else
                        return null;
                }

                // Only trailing whitespace is trimmed, so an indented GO is treated as SQL text.
                if (lineOfText.TrimEnd().ToUpper() == "GO")
                    break;

                sbLine.Append(lineOfText + Environment.NewLine);

                if (lineOfText.EndsWith(";"))
                    break;
            }

            return sbLine.ToString();
        }
        #region 数据


        /// <summary>
        /// Full paths of the .sql scripts found at construction.
        /// </summary>
        private List<string> _allSqlFile = new List<string>();

        /// <summary>
        /// Database paths to check, from the construction scan plus a freshly copied personal
        /// database.
        /// </summary>
        private List<string> _dbFiles = new List<string>();
        #endregion
    }
}
