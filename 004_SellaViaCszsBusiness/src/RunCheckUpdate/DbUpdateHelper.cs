/*
 * Upgrades the .s3db SQLite files found under the user data folder by running named .sql scripts
 * from the updater script folder. The static instance's constructor collects both file lists once.
 * CheckIsHaveDbUpdate reads a database's highest recorded version and maps each version threshold
 * it has not passed to a script and a new T_DBVersion row. It then resolves the script names
 * against the collected files. CheckIsHaveUpdate uses it only to build a message. StartUpdateDb
 * repeats the check and calls UpdateDBVersion, which runs the scripts and inserts the version rows
 * in one transaction per database.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Dapper;
using SellaVia.Cszs.Business.SqliteDB;
using SellaVia.Cszs.Mode;
using SellaVia.Cszs.Mode.Config;
using SellaVia.Cszs.Mode.InvoiceManagement;
using SellaVia.Common.Util.Helpers;
using Newtonsoft.Json;
using NLog;

#endregion

namespace SellaVia.Cszs.Business.RunCheckUpdate
{
    public class DbUpdateHelper
    {
        /// <summary>
        /// Created during type initialization, so the folders are scanned once. Files added to
        /// either folder afterwards are not seen.
        /// </summary>
        private static DbUpdateHelper _dbUpdateHelper = new DbUpdateHelper();
        /// <summary>
        /// Full paths of the script folder's files. The ".sql" match on the extension is
        /// case-sensitive.
        /// </summary>
        private List<string> _allSqlFile = new List<string>();
        /// <summary>
        /// Stays empty when the script folder does not exist, so CheckIsHaveUpdate then returns ""
        /// and StartUpdateDb does nothing.
        /// </summary>
        private List<string> _dbFiles = new List<string>();

        public DbUpdateHelper()
        {
            // 用户数据
            var userDataDb = new List<string>();
            var di = new DirectoryInfo(CszsParamConfig.PresonFolder);
            if (di.Exists)
            {
                FolderHelper.GetAll(di, userDataDb);
            }

            if (Directory.Exists(CszsParamConfig.UpdaterSqlSciptFolder))
            {
                _allSqlFile =
                    Directory.GetFiles(CszsParamConfig.UpdaterSqlSciptFolder).Where(s => s.EndsWith(".sql")).ToList();
              
                // Database files are kept only when the script folder exists. Only entries ending
                // in ".s3db" are kept.
                foreach (var dbFile in userDataDb)
                {
                    if (dbFile.EndsWith(".s3db"))
                    {
                        _dbFiles.Add(dbFile);
                    }
                }
            }
        }

        public static DbUpdateHelper GetSingleton()
        {
            return _dbUpdateHelper;
        }

        /// <summary>
        /// The three ref arguments are appended to, not cleared. It returns true only when at least
        /// one step applies and every script named by those steps is found. If any named script is
        /// missing, it returns false with needUpdateSqlFile only partly filled.
        /// </summary>
        internal bool CheckIsHaveDbUpdate(string dbFile, ref List<string> needUpdateSqlFile,
            ref List<T_DBVersion> dbversions,ref string tipMsg)
        {
            var dirName = Path.GetFileNameWithoutExtension(dbFile);
            // The value is a connection string, and it is what GetDbVersion opens.
            var dbVersion = SQLiteHelper.GetSqliteConnectStr(dbFile);
           
            var dbVer = GetDbVersion(dbVersion, dbFile);

            var updateSqlFileNames = new List<string>();

            if (dbVer <= new Version("0.0.0.03"))
            {
                var t = new T_DBVersion();
                t.gxbbh = "0.0.0.04";
                t.gxsm = "修复005发票:xcrs 字段类型,变更skpxx表,增加sk密码参数表";
                updateSqlFileNames.AddRange(new[] { "0.0.0.05__2016.12.23.11.55.53.sql" });
                dbversions.Add(t);
                tipMsg += "\r\n" + t.gxsm;
            }

            if (dbVer <= new Version("0.0.0.04"))
            {
                var t = new T_DBVersion();
                t.gxbbh = "0.0.0.05";
                t.gxsm = "修复客户信息信息重复问题";
                updateSqlFileNames.AddRange(new[] { "1.0.0.013_2016.7.2.sql" });
                dbversions.Add(t);
                tipMsg += "\r\n" + t.gxsm;
            }

            if (dbVer <= new Version("0.0.0.06"))
            {
                // 清除不要数据
                var t = new T_DBVersion();
                t.gxbbh = "0.0.0.07";
                t.gxsm = "清除发票数据，商品数据，客户数据，因商品目录未存规格单位增加了发票类型代码";
                updateSqlFileNames.AddRange(new[] { "1.0.0.017_2017.1.12.sql" });
                // This assignment replaces all text gathered so far, including text passed in by
                // the caller. Each later block also assigns, so only the last applicable step's
                // description survives, followed by the script paths.
                tipMsg = "本次升级，财税助手将本地硬盘上备份的历史发票，客户,商品数据清空，您需要对税控盘数据重新进行同步备份。";
                dbversions.Add(t);
                tipMsg += "\r\n" + t.gxsm;
            }

            if (dbVer <= new Version("0.0.0.11"))
            {
                var t = new T_DBVersion();
                t.gxbbh = "0.0.0.12";
                t.gxsm = "修复表结构设计，清空了表数据，需要用户生新同步！！！！，提升专普票查询速度。";
                updateSqlFileNames.AddRange(new[] { "1.0.0.24_2017.2.24.sql" });
                tipMsg = "本地数据库升级：";
                dbversions.Add(t);
                tipMsg += "\r\n" + t.gxsm;
            }

            if (dbVer <= new Version("0.0.0.12"))
            {
                var t = new T_DBVersion();
                t.gxbbh = "0.0.0.13";
                t.gxsm = "026，007，025 商品表增加kcje字段。";
                updateSqlFileNames.AddRange(new[] { "1.0.0.29_2017.3.13.sql" });
                tipMsg = "本地数据库升级：";
                dbversions.Add(t);
                tipMsg += "\r\n" + t.gxsm;
            }

            if (dbVer <= new Version("0.0.0.14"))
            {
                var t = new T_DBVersion();
                t.gxbbh = "0.0.0.15";
                t.gxsm = "增加T_Yhcs字段";
                updateSqlFileNames.AddRange(new[] { "1.0.0.40_2017.5.16.sql" });
                tipMsg = "本地数据库升级：";
                dbversions.Add(t);
                tipMsg += "\r\n" + t.gxsm;
            }

            if (dbVer <= new Version("0.0.0.15"))
            {
                var t = new T_DBVersion();
                t.gxbbh = "0.0.0.16";
                t.gxsm = "增加T_TsFp026表";
                updateSqlFileNames.AddRange(new[] { "1.0.0.41_2017.5.22.sql" });
                tipMsg = "本地数据库升级：";
                dbversions.Add(t);
                tipMsg += "\r\n" + t.gxsm;
            }

            if (dbVer <= new Version("0.0.0.16"))
            {
                var t = new T_DBVersion();
                t.gxbbh = "0.0.0.17";
                t.gxsm = " 增加T_Fwfcj表，增加客户商品开票时间字段";
                updateSqlFileNames.AddRange(new[] { "1.0.0.45_2017.6.5.sql" });
                tipMsg = "本地数据库升级：";
                dbversions.Add(t);
                tipMsg += "\r\n" + t.gxsm;
            }

            if (dbVer <= new Version("0.0.0.17"))
            {
                var t = new T_DBVersion();
                t.gxbbh = "0.0.0.18";
                t.gxsm = " 增加增加T_TsXx，T_Fjlb表";
                updateSqlFileNames.AddRange(new[] { "1.0.0.45_2017.6.9.sql" });
                tipMsg = "本地数据库升级：";
                dbversions.Add(t);
                tipMsg += "\r\n" + t.gxsm;
            }

            if (dbVer <= new Version("0.0.0.18"))
            {
                var t = new T_DBVersion();
                t.gxbbh = "0.0.0.19";
                t.gxsm = "增加增加T_TsXx表je";
                updateSqlFileNames.AddRange(new[] { "1.0.0.56_2017.6.29.sql" });
                tipMsg = "本地数据库升级：";
                dbversions.Add(t);
                tipMsg += "\r\n" + t.gxsm;
            }

            if (dbVer <= new Version("0.0.0.19"))
            {
                var t = new T_DBVersion();
                t.gxbbh = "0.0.0.20";
                t.gxsm = "更新域名，修复消息类型错误";
                updateSqlFileNames.AddRange(new[] { "1.0.0.56_2017.7.31.sql" });
                tipMsg = "本地数据库升级：";
                dbversions.Add(t);
                tipMsg += "\r\n" + t.gxsm;
            }

            if (dbVer <= new Version("0.0.0.20"))
            {
                var t = new T_DBVersion();
                t.gxbbh = "0.0.0.21";
                t.gxsm = "修复消息类型错误";

                // A database file named "0" (without extension) gets the Msg0 script; any other
                // name gets Msg1.
                if (dirName == "0")
                {
                    updateSqlFileNames.AddRange(new[] { "1.0.0.56_Msg0_2017.7.31.sql" });
                }
                else
                {
                    updateSqlFileNames.AddRange(new[] { "1.0.0.56_Msg1_2017.7.31.sql" });
                }
                tipMsg = "本地数据库升级：";
                dbversions.Add(t);
                tipMsg += "\r\n" + t.gxsm;
            }

            if (dbVer <= new Version("0.0.0.21"))
            {
                var t = new T_DBVersion();
                t.gxbbh = "0.0.0.22";
                t.gxsm = "更新域名，修复消息类型错误";
                updateSqlFileNames.AddRange(new[] { "1.0.0.62_2017.8.18.sql" });
                tipMsg = "本地数据库升级：";
                dbversions.Add(t);
                tipMsg += "\r\n" + t.gxsm;
            }

            if (dbVer <= new Version("0.0.0.22"))
            {
                var t = new T_DBVersion();
                t.gxbbh = "0.0.0.23";
                t.gxsm = "T_005 add qdbz";
                updateSqlFileNames.AddRange(new[] { "1.0.0.69_2017.9.14.sql" });
                tipMsg = "本地数据库升级：";
                dbversions.Add(t);
                tipMsg += "\r\n" + t.gxsm;
            }

            // Adds a separator so the script paths below start on their own lines after the step
            // text.
            if (!string.IsNullOrEmpty(tipMsg))
            {
                tipMsg += "\r\n";
            }

            // 检测Sql文件是否存在
            foreach (var updateDb in updateSqlFileNames)
            {
                // A script missing from the folder is logged and the update is not reported, so no
                // versions are recorded without their scripts.
                var sqlFileNeedUpdateSqlList = GetSqlFile(_allSqlFile, updateDb);
                // A found script is added by its full path and also listed in the message.
                if (!string.IsNullOrEmpty(sqlFileNeedUpdateSqlList))
                {
                    needUpdateSqlFile.Add(sqlFileNeedUpdateSqlList);
                    tipMsg += "\r\n" + sqlFileNeedUpdateSqlList;
                }
                else
                {
                    LogManager.GetCurrentClassLogger().Warn("加载升级脚本异常:" + sqlFileNeedUpdateSqlList+"\r\n"+ updateDb);
                    return false;
                }
            }

            // Reached only when every named script was found. The count is zero only when no step
            // applied.
            if (needUpdateSqlFile.Count == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// tipMsg is shared across databases. Text added for a database that then fails its script
        /// lookup carries over into the message for the next one. The method returns at the first
        /// database needing an update, or "" when none does.
        /// </summary>
        public string CheckIsHaveUpdate()
        {
            var tipMsg="";
            foreach (var dbFile in _dbFiles)
            {
                var needUpdateSqlFile = new List<string>();
                var dbversions = new List<T_DBVersion>();
                
                if (!CheckIsHaveDbUpdate(dbFile, ref needUpdateSqlFile, ref dbversions,ref tipMsg))
                {
                    continue;
                }
                // 有需要升级的
                return tipMsg;
            }
            return "";
        }

        public void StartUpdateDb()
        {
            var isUpdateSucessAllDb = false;
            // Each database gets fresh lists, and one that needs no update is skipped. The first
            // failed update logs and throws. Databases already upgraded stay committed, and later
            // ones are not touched.
            foreach (var dbFile in _dbFiles)
            {
                var needUpdateSqlFile = new List<string>();
                var dbversions = new List<T_DBVersion>();
                var tipMsg = "";

                if (CheckIsHaveDbUpdate(dbFile, ref needUpdateSqlFile, ref dbversions,ref tipMsg))
                {
                    isUpdateSucessAllDb = UpdateDBVersion(dbFile, dbversions,
                            needUpdateSqlFile);
                    if (isUpdateSucessAllDb == false)
                    {
                        LogManager.GetCurrentClassLogger().Error("升级数据库失败:" + dbFile + "\r\n" + tipMsg);
                        throw new Exception("升级数据库失败:" + dbFile);
                    }
                    LogManager.GetCurrentClassLogger().Info("升级数据库成功:" + dbFile);
                }
            }
        }

        /// <summary>
        /// All scripts and version rows share one transaction, so any failed script or insert rolls
        /// back the whole database and returns false. The connection is disposed on every path.
        /// </summary>
        public bool UpdateDBVersion(string dbFile, List<T_DBVersion> dbversions, List<string> needUpdateSqlFile)
        {
            var con = SQLiteHelper.GetSqliteConnectStr(dbFile);
            LogManager.GetCurrentClassLogger()
                .Debug("开始更新数据库" + dbFile + "\r\n" + JsonConvert.SerializeObject(needUpdateSqlFile));
            using (IDbConnection conn = new SQLiteConnection(con))
            {
                conn.Open();
                var tran = conn.BeginTransaction();
                try
                {
                    for (var i = 0; i < needUpdateSqlFile.Count; i++)
                    {
                        // Only the stream's Name is passed on; ExecuteSqlInFile opens the path
                        // itself.
                        var fs = File.OpenRead(needUpdateSqlFile[i]);
                        if (!ExecuteSqlInFile(conn, fs.Name, tran))
                        {
                            tran.Rollback();
                            LogManager.GetCurrentClassLogger().Error("更新数据库" + dbFile + "失败！" + needUpdateSqlFile[i]);
                            return false;
                        }
                    }
                    // Id, sftb and tbsj come from the T_DBVersion objects as CheckIsHaveDbUpdate
                    // built them; it sets only gxbbh and gxsm.
                    var sql =
                        "insert into T_DBVersion (Id,gxbbh,gxsm,gxrq,sftb,tbsj,VersionCode)VALUES (@Id,@gxbbh,@gxsm,@gxrq,@sftb,@tbsj,@VersionCode)";

                    foreach (var dbversion in dbversions)
                    {
                        dbversion.VersionCode = DateTime.Now;
                        dbversion.gxrq = DateTime.Now;
                        // The one-second pause gives each row a distinct gxrq and VersionCode.
                        // Three version rows add about three seconds to the upgrade.
                        Thread.Sleep(1000);
                        conn.Execute(sql, dbversion, tran);
                    }
                    tran.Commit();
                    LogManager.GetCurrentClassLogger().Info("更新数据库" + dbFile + "成功！");
                    return true;
                }
                catch (Exception ex)
                {
                    tran.Rollback();
                    LogManager.GetCurrentClassLogger().Error("更新数据库" + dbFile + "失败！" + ex.ToString());
                    return false;
                }
            }
        }

        public static Version GetDbVersion(string conStr, string filePath)
        {
            using (var connection = new SQLiteConnection(conStr))
            {
                connection.Open();

                var commandText = "select gxbbh from  T_DBVersion";

                var datas = connection.Query<string>(commandText);

                var dbVer = new Version("0.0.0.0");
                foreach (var s in datas)
                {
                    try
                    {
                        if (dbVer < new Version(s))
                        {
                            dbVer = new Version(s);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                LogManager.GetCurrentClassLogger().Debug("GetDbVersion:" + dbVer);
                return dbVer;
            }
        }

        /// <summary>
        /// Matches on the file name only, ignoring case, and returns the first matching full path.
        /// It returns "", which the caller treats as missing, when there is no match.
        /// </summary>
        public static string GetSqlFile(List<string> allSqlFile, string sqlFileName)
        {
            foreach (var item in allSqlFile)
            {
                var tempFileName = Path.GetFileName(item);
                if (tempFileName.ToUpper() == sqlFileName.ToUpper())
                {
                    return item;
                }
            }
            return "";
        }

        /// <summary>
        ///     执行脚本文件的方板
        /// </summary>
        /// <param name="conn">指定的连接対象</param>
        /// <param name="pathToScriptFile">脚本文件的路径</param>
        public static bool ExecuteSqlInFile(IDbConnection conn, string pathToScriptFile, IDbTransaction transaction)
        {
            // Any exception, including a missing file or a failing statement, is logged and turned
            // into false, which makes UpdateDBVersion roll back. The file is decoded with
            // Encoding.Default rather than detected from its content.
            try
            {
                StreamReader textReader = null;
                var statement = "";
                if (!File.Exists(pathToScriptFile))
                {
                    throw new Exception("File " + pathToScriptFile + " does not exists");
                }
                textReader = new StreamReader(File.OpenRead(pathToScriptFile), Encoding.Default);

                while ((statement = ReadNextStatementFromStream(textReader)) != null)
                {
                    // Skips a chunk made of one empty line, such as a blank line before a GO line
                    // or at the end of the file.
                    if (statement != "\r\n")
                    {
                        var result = conn.Execute(statement, null, transaction);
                        // A result of -1 is only logged. Execution continues and the file still
                        // counts as successful.
                        if (result == -1)
                        {
                            LogManager.GetCurrentClassLogger()
                                .Error(statement.Length + "结果：" + result + "\r\n" + statement);
                        }
                    }
                }
                textReader.Close();
                return true;
            }
            catch (Exception ex)
            {
                LogManager.GetCurrentClassLogger()
                    .Error("ExecuteSqlInFile:Error in file:" + pathToScriptFile + "\nMessage:" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Splits a script into statements. A statement ends at a line whose text ends with ";"
        /// (the ";" is kept) or at a line that is just GO, in any case (the GO is dropped). Lines
        /// "insert into a", "values (1);" return as one statement, each line followed by
        /// Environment.NewLine. A ";" followed by trailing spaces does not end the statement. At
        /// end of stream, leftover text is returned; otherwise null stops the caller's loop.
        /// </summary>
        protected static string ReadNextStatementFromStream(StreamReader reader)
        {
            var sb = new StringBuilder();
            while (true)
            {
                var str = reader.ReadLine();
                if (str == null)
                {
                    if (sb.Length > 0)
                    {
                        return sb.ToString();
                    }
                    return null;
                }
                if (str.TrimEnd().ToUpper() == "GO")
                {
                    break;
                }
                sb.Append(str + Environment.NewLine);
                if (str.EndsWith(";"))
                {
                    break;
                }
            }
            return sb.ToString();
        }
    }
}
