/*
 * Stores and reads pushed invoice rows in SQLite through Dapper, using a separate database file
 * per year and device. The two SQL constants cover the T_TsFp026 columns and bind parameters by
 * property name from the row object. AddFpkpPlugin and UpdateFpkpPlugin026 take the shared
 * SQLiteHelper lock for their writes, while QueryFp and QueryPlugin026 read without it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SellaVia.Cszs.Business.SqliteDB;
using SellaVia.SkpSdkApi.DzfpPush;
using SellaVia.SkpSdkApi.SkpApi.Fp026Ts;
using Dapper;
using System.Data;
using System.IO;
using System.Data.SQLite;
using SellaVia.Cszs.Business.UserLogin;
using SellaVia.Cszs.Business.LauncherForm;

namespace SellaVia.Cszs.Business.KpPlugin
{
    public class KpQueryBusiness
    {
        /// <summary>
        /// Rewrites every column except Id for the row whose Id matches; if no row matches, nothing
        /// changes.
        /// </summary>
        public const string updateFpkpPluginSql = "update T_TsFp026 set yylxdm=@yylxdm,fplxdm=@fplxdm,fpdm=@fpdm,fphm=@fphm,fpzt=@fpzt,scbz=@scbz,kprq=@kprq,kpsj=@kpsj,kprqsj=@kprqsj,tspz=@tspz,skpbh=@skpbh,skm=@skm,ewm=@ewm,ewmLen=@ewmLen,jym=@jym,xhdwsbh=@xhdwsbh,xhdwmc=@xhdwmc,xhdwdzdh=@xhdwdzdh,xhdwyhzh=@xhdwyhzh,ghdwsbh=@ghdwsbh,ghdwmc=@ghdwmc,ghdwdzdh=@ghdwdzdh,ghdwyhzh=@ghdwyhzh,bmbbbh=@bmbbbh,hsslbs=@hsslbs,zhsl=@zhsl,hjje=@hjje,hjse=@hjse,jshj=@jshj,bz=@bz,skr=@skr,fhr=@fhr,kpr=@kpr,jmbbh=@jmbbh,zyspmc=@zyspmc,spsm=@spsm,qdbz=@qdbz,ssyf=@ssyf,kpjh=@kpjh,tzdbh=@tzdbh,yfpdm=@yfpdm,yfphm=@yfphm,zfrq=@zfrq,zfr=@zfr,qmcs=@qmcs,qmz=@qmz,ykfsje=@ykfsje,sftb=@sftb,tbsj=@tbsj,VersionCode=@VersionCode,Tel=@Tel,Email=@Email,pdfKey=@pdfKey,returncode=@returncode,returnmsg=@returnmsg,tsjg=@tsjg,tsjgxx=@tsjgxx  where Id=@Id";
        public const string InsertFpkpPluginSql = "insert into T_TsFp026 (Id,yylxdm,fplxdm,fpdm,fphm,fpzt,scbz,kprq,kpsj,kprqsj,tspz,skpbh,skm,ewm,ewmLen,jym,xhdwsbh,xhdwmc,xhdwdzdh,xhdwyhzh,ghdwsbh,ghdwmc,ghdwdzdh,ghdwyhzh,bmbbbh,hsslbs,zhsl,hjje,hjse,jshj,bz,skr,fhr,kpr,jmbbh,zyspmc,spsm,qdbz,ssyf,kpjh,tzdbh,yfpdm,yfphm,zfrq,zfr,qmcs,qmz,ykfsje,sftb,tbsj,VersionCode,tel,email,pdfKey,returncode,returnmsg,tsjg,tsjgxx)VALUES (@Id,@yylxdm,@fplxdm,@fpdm,@fphm,@fpzt,@scbz,@kprq,@kpsj,@kprqsj,@tspz,@skpbh,@skm,@ewm,@ewmLen,@jym,@xhdwsbh,@xhdwmc,@xhdwdzdh,@xhdwyhzh,@ghdwsbh,@ghdwmc,@ghdwdzdh,@ghdwyhzh,@bmbbbh,@hsslbs,@zhsl,@hjje,@hjse,@jshj,@bz,@skr,@fhr,@kpr,@jmbbh,@zyspmc,@spsm,@qdbz,@ssyf,@kpjh,@tzdbh,@yfpdm,@yfphm,@zfrq,@zfr,@qmcs,@qmz,@ykfsje,@sftb,@tbsj,@VersionCode,@tel,@email,@pdfKey,@returncode,@returnmsg,@tsjg,@tsjgxx)";

        /// <summary>
        /// 页面录入查询
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="fphm"></param>
        /// <returns></returns>
        public static List<V_FpkpTs026> QueryFp(DateTime startTime,DateTime endTime,string fphm)
        {
            // The database file is chosen from the logged-in device's folder and number and from
            // startTime's year alone, so a range that crosses a year boundary reads only the start
            // year's file.
            string skpDir = StartFormPluginHost.GetSingleton().SkpLogin.GetPersionDir();
            string fpSqliteFileName = UserLoginBusiness.GetSqliteFilePath(startTime.Year, skpDir, StartFormPluginHost.GetSingleton().SkpLogin.RegSkpxx.skpbh);
            if (!File.Exists(fpSqliteFileName))
            {
                return new List<V_FpkpTs026>();
            }
            string conStr = UserLoginBusiness.GetSqliteConnectStr(fpSqliteFileName);
            string strSqlString = "";
            object queryParam = null;
            if (string.IsNullOrEmpty(fphm))
            {
                // Rows are sorted by code and number joined into one string, in descending order.
                strSqlString = "select Id, fpdm,fphm,hjje,hjse,kprqsj,pdfKey,skpbh,tel,email,tsjg,fpzt,hjse,tsjgxx,pdfKey from T_TsFp026 where  kprqsj>=@startTime and kprqsj<=@endTime order by fpdm  || fphm desc ";
                // Dates are passed as text in a fixed yyyy-MM-dd HH:mm:ss form, so kprqsj is
                // compared as a string, with both bounds inclusive.
                queryParam = new { startTime = startTime.ToString("yyyy-MM-dd HH:mm:ss"), endTime = endTime.ToString("yyyy-MM-dd HH:mm:ss") };
            }
            else
            {
                // The % wildcards are joined in SQL so the number stays a bound parameter; any
                // invoice number containing the text matches, and the time range is not applied.
                strSqlString = "select Id, fpdm,fphm,hjje,hjse,kprqsj,pdfKey,skpbh,tel,email,tsjg,fpzt,hjse,tsjgxx,pdfKey from T_TsFp026 where  fphm Like '%' || @fphm || '%' order by fpdm  || fphm desc";
                queryParam = new { fphm = fphm };
            }
            using (IDbConnection db = new SQLiteConnection(conStr))
            {
                db.Open();
                List<V_FpkpTs026> listResult = db.Query<V_FpkpTs026>(strSqlString, queryParam, null, true, null, null).ToList();
                return listResult;
            }
        }

        public static T_TsFp026 AddFpkpPlugin(string conStr, T_TsFp026 fp)
        {
            T_TsFp026 fpret = null;
            // Shares one lock object with UpdateFpkpPlugin026, so no other write that takes this
            // lock runs between the lookup and the insert or update below.
            lock (SQLiteHelper.LockHelper)
            {
                using (IDbConnection db = new SQLiteConnection(conStr))
                {
                    string sqlQuery = "select * from T_TsFp026 where Id =@Id";
                    // Id is compared in its string form; SingleOrDefault gives null when the row
                    // is absent and throws if more than one row has that Id. Dapper opens the
                    // closed connection for each call.
                    fpret = db.Query<T_TsFp026>(sqlQuery, new { Id = Convert.ToString(fp.Id) }, null, true, null, null).SingleOrDefault();
                    if (fpret == null)
                    {
                        fpret = fp;
                        // A new row is inserted, and the input object itself is returned.
                        int result = db.Execute(InsertFpkpPluginSql, fp);
                    }
                    else
                    {
                        // For an existing row, only tel and email are taken from the input, even
                        // when empty, and the stored row is written back with them; the input's
                        // other fields are dropped.
                        if (string.IsNullOrEmpty(fp.tel))
                        {
                            fpret.tel = fp.tel;
                            fpret.email = fp.email;
                            int result = db.Execute(updateFpkpPluginSql, fpret);
                        }
                        else
                        {
                            fpret.tel = fp.tel;
                            fpret.email = fp.email;
                            int result = db.Execute(updateFpkpPluginSql, fpret);
                        }

                    }
                }
            }
            return fpret;
        }

        public static void UpdateFpkpPlugin026(string conStr, T_TsFp026 fp)
        {
            lock (SQLiteHelper.LockHelper)
            {
                using (IDbConnection db = new SQLiteConnection(conStr))
                {
                    // The affected row count is not checked, so an Id that is not in the table is
                    // updated silently with no effect.
                    int result = db.Execute(updateFpkpPluginSql, fp);
                }
            }
        }


        public static T_TsFp026 QueryPlugin026(string conStr, string id)
        {
            using (IDbConnection db = new SQLiteConnection(conStr))
            {
                string sqlQuery = "select * from T_TsFp026 where Id =@Id";
                // Reads without the write lock and returns null when the Id is absent.
                T_TsFp026 temp = db.Query<T_TsFp026>(sqlQuery, new { Id = id }, null, true, null, null).SingleOrDefault();
                return temp;
            }
        }


    }
}
