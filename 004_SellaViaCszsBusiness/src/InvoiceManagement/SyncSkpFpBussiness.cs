/*
 * Writes synchronized invoice data into a local SQLite database. `SysncFpItem` opens one
 * connection and transaction from `conStr` and makes sure a registration row exists. It then runs
 * a per-type business object over the wrappers for each requested type code among 004, 007, 026,
 * 005 and 025, committing all of it or rolling it all back. While it runs, it reports log text and
 * percentage progress through two events. `SysncSkpxxData` separately replaces the registration
 * table with a single row.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Data;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using SellaVia.Cszs.SdkCore.PubSubEventEx;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using SellaVia.Common.Util.Helpers;
using SellaVia.CommonPluginCore.Core;
using SellaVia.Cszs.Mode.SysData;
using SellaVia.Common.Util;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.InvoiceManagement;
using SellaVia.SkpSdkApi.SkpApi.FPQueryMode;
using SellaVia.Cszs.Business.SqliteDB;
using Dapper;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.SkpSdkApi.SkpApi.BaseMode;

namespace SellaVia.Cszs.Business.InvoiceManagement
{
    public class SyncSkpFpBussiness : IPublisherSysLogMsg, IRegisterEvent, IPublisherSysnSaveProcent
    {
        public const string UpdateRegSkpSql = "update T_RegSkpxx set skpbh=@skpbh,nsrsbh=@nsrsbh,nsrmc=@nsrmc,swjgdm=@swjgdm,swjgmc=@swjgmc,fplxdm=@fplxdm,dqsz=@dqsz,qysj=@qysj,bbh=@bbh,kpjh=@kpjh,qylx=@qylx,blxx=@blxx,qtkzxx=@qtkzxx,returncode=@returncode,returnmsg=@returnmsg,sftb=@sftb,tbsj=@tbsj,VersionCode=@VersionCode,skpkl=@skpkl,keypwd=@keypwd,zcsjbbh=@zcsjbbh,zcsj=@zcsj,svrIp=@svrIp,svrPort=@svrPort,sqm=@sqm,dqsj=@dqsj,qykhhzh=@qykhhzh,qydzdh=@qydzdh,ProductCode=@ProductCode,RunType=@RunType where Id=@Id";

        /// <summary>
        /// This is the insert used by both `AddSkpxxData` and `SysncSkpxxData`. The parameters bind
        /// by property name from a `T_RegSkpxx`.
        /// </summary>
        public const string SkpInsertSql = "insert into T_RegSkpxx (Id,skpbh,nsrsbh,nsrmc,swjgdm,swjgmc,fplxdm,dqsz,qysj,bbh,kpjh,qylx,blxx,qtkzxx,returncode,returnmsg,sftb,tbsj,VersionCode,skpkl,keypwd,zcsjbbh,zcsj,svrIp,svrPort,sqm,dqsj,qykhhzh,qydzdh,ProductCode,RunType)VALUES (@Id,@skpbh,@nsrsbh,@nsrmc,@swjgdm,@swjgmc,@fplxdm,@dqsz,@qysj,@bbh,@kpjh,@qylx,@blxx,@qtkzxx,@returncode,@returnmsg,@sftb,@tbsj,@VersionCode,@skpkl,@keypwd,@zcsjbbh,@zcsj,@svrIp,@svrPort,@sqm,@dqsj,@qykhhzh,@qydzdh,@ProductCode,@RunType)";


        /// <summary>
        /// An empty error string from `SysncFpItem` means success, and only then is `result` filled
        /// from `GetSysnMessage`. On failure `result` keeps whatever the caller passed in.
        /// </summary>
        public bool SysncFpData(UserLoginMode userLogin, List<string> fplxdms, SysnDataMode sysnDataMode, out string error, ref string result)
        {
            error = SysncFpItem(userLogin, sysnDataMode, fplxdms);
            if (string.IsNullOrEmpty(error))
            {
                result = sysnDataMode.GetSysnMessage();
                return true;
            }
            else
            {
                return false;
            }
        }


        #region IPublisherSysLogMsg 成员

        public event EventHandler<EventBrokerArgs<SysLogMsgMode>> SysLogMsgEvent;

        /// <summary>
        /// Nothing happens when there are no subscribers. Each message carries a fixed opaque
        /// colour with red 50, green 156 and blue 255.
        /// </summary>
        public void PublishData(string str)
        {
            if (this.SysLogMsgEvent != null)
            {
                SysLogMsgMode msg = new SysLogMsgMode(str, Color.FromArgb(50, 156, 255));
                this.SysLogMsgEvent(this, new EventBrokerArgs<SysLogMsgMode>(new MessageData<SysLogMsgMode>(msg)));
            }
        }
        #endregion

        /// <summary>
        /// This must be set before either database method is called, because each of them opens its
        /// own SQLite connection from it.
        /// </summary>
        public string conStr = "";


        public string SysncFpItem(UserLoginMode userLogin, SysnDataMode sysnDataMode, List<string> fplxdms)
        {
            string error = "";
            PublishData("-----------------------------\r\n");
            Stopwatch sw = new Stopwatch();
            PublishData("开始入库发票....\r\n");
            // The connection is disposed when the `using` block exits, including on the early
            // return from the `catch`.
            using (IDbConnection conn = new SQLiteConnection(conStr))
            {
                conn.Open();
                IDbTransaction transaction = conn.BeginTransaction();
                try
                {
                    // Inserts the login's registration row only if the table is still empty, so an
                    // existing row of any content is left untouched.
                    AddSkpxxData(conn, userLogin.RegSkpxx);

                    sw.Start();
                    //增量同步
                    if (fplxdms.Contains("004"))
                    {
                        Fp004Business fp004Business = new Fp004Business("004");
                        SysncFpData(fp004Business, userLogin, conn, transaction, sysnDataMode.Fp004Warpers.FpWarpers, sysnDataMode);
                    }

                    ///// 007
                    if (fplxdms.Contains("007"))
                    {
                        Fp007Business fp007Business = new Fp007Business("007");
                        SysncFpData(fp007Business, userLogin, conn, transaction, sysnDataMode.Fp007Warpers.FpWarpers, sysnDataMode);
                      
                    }
                    /////  026
                    if (fplxdms.Contains("026"))
                    {
                        Fp026Business fp026Business = new Fp026Business("026");
                        SysncFpData(fp026Business, userLogin, conn, transaction, sysnDataMode.Fp026Warpers.FpWarpers, sysnDataMode);
                    }
                    ///////005
                    if (fplxdms.Contains("005"))
                    {
                        Fp005Business fp005Business = new Fp005Business("005");
                        SysncFpData(fp005Business, userLogin, conn, transaction, sysnDataMode.Fp005Warpers.FpWarpers, sysnDataMode);
                    }
                
                    ///// 025
                    if (fplxdms.Contains("025"))
                    {
                        Fp025Business fp025Business = new Fp025Business("025");
                        SysncFpData(fp025Business, userLogin, conn, transaction, sysnDataMode.Fp025Warpers.FpWarpers, sysnDataMode);
                    }
                    // The commit happens only after every requested type has been written. An
                    // exception from any type rolls back all of them.
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    PublishData("×");
                    // The full exception text, including the stack trace, is returned. A non-empty
                    // string is what marks the sync as failed to the caller.
                    error = ex.ToString();


                    transaction.Rollback();
                    return error;

                }
            }
            return error;

        }

        /// <summary>
        /// Processes one invoice type's wrappers. `SelectMaxDateTime` runs first on the connection.
        /// The wrappers are then written under the shared SQLite lock, which serializes them with
        /// other users of `SQLiteHelper.LockHelper` in the process.
        /// </summary>
        public void SysncFpData(FpBusinessBase fpBusinessBase, UserLoginMode userLogin, IDbConnection conn, IDbTransaction transaction, List<SingleFpQueryWarper> fps,SysnDataMode sysnDataMode)
        {
            string exMsg = "";

            fpBusinessBase.SelectMaxDateTime(conn);
           
            lock (SQLiteHelper.LockHelper)
            {
                foreach (var fpItem in fps)
                {
                    // The detail, customer and other-item rows below are written only when
                    // `SyncFp` returns `true`. Otherwise only the progress count moves.
                    bool isCz = fpBusinessBase.SyncFp(conn, transaction, fpItem.FpItem);
                    if (isCz)
                    {
                        //机动车发票 
                        if (fpItem.FpItem is T_Fp005)
                        {
                            // For `T_Fp005` items, the vehicle-specific goods catalogue is also
                            // synced, using the invoice's own `fplxdm`.
                            T_Fp005 fp035 = (T_Fp005)fpItem.FpItem;
                            JdcJcspmlBussiness.SyncJdcJcspml(conn, transaction, fp035.GetJcspml(fp035.fplxdm));

                        }
                        if (isCz || fpItem.FpItem.fpzt == "0" || fpItem.FpItem.fpzt == "1")
                        {



                            // Customer data is derived from the invoice. Each `FpFyxms` line is
                            // then stored along with its `Jcspml` entry, which is derived from
                            // that line and its invoice.
                            JckxxBusiness.SyncJckxx(conn, transaction, fpItem.FpItem.GetJckhxx(fpItem.FpItem.fplxdm), ref exMsg);
                            foreach (var fpMx in fpItem.FpFyxms)
                            {
                                fpBusinessBase.SyncFp_mx(conn, transaction, fpMx);
                                JcspmlBussiness.SyncJcspml(conn, transaction, fpMx.GetJcspml(fpItem.FpItem));
                            }


                        }
                        // Other-item rows are stored for every invoice that `SyncFp` accepted.
                        foreach (var fpQtxMx in fpItem.FpQtxms)
                        {

                            fpBusinessBase.SyncFp_Qtxm(conn, transaction, fpQtxMx);

                        }
                        sysnDataMode.DoSuccessCount = sysnDataMode.DoSuccessCount + 1;
                        if (this.SysnSaveProcentEvent != null)
                        {
                            // The percentage comes from completed versus total across all types.
                            // Because both branches increment `DoSuccessCount`, invoices that
                            // `SyncFp` declined still count as done.
                            int procent = ProcentHelper.GetProcent(sysnDataMode.DoSuccessCount, sysnDataMode.TotalCount);
                            this.SysnSaveProcentEvent(this, new EventBrokerArgs<int>(new MessageData<int>(procent)));
                        }
                    }
                    else
                    {
                        sysnDataMode.DoSuccessCount = sysnDataMode.DoSuccessCount + 1;
                        if (this.SysnSaveProcentEvent != null)
                        {
                            int procent = ProcentHelper.GetProcent(sysnDataMode.DoSuccessCount, sysnDataMode.TotalCount);
                            this.SysnSaveProcentEvent(this, new EventBrokerArgs<int>(new MessageData<int>(procent)));
                        }
                    }
                }
            }
        }

           /// <summary>
        /// 保存税控信息
        /// </summary>
        public  bool SysncSkpxxData( out string error, T_RegSkpxx skpXx )
        {
            // Replaces the whole `T_RegSkpxx` table, leaving exactly `skpXx` in it after commit.
            // On error the rollback keeps the previous rows and `false` is returned with the
            // exception text.
            error = "";
            using (IDbConnection dbConn = new SQLiteConnection(conStr))
            {
                dbConn.Open();
                IDbTransaction transaction = dbConn.BeginTransaction();
                try
                {
                    string  deleteSql = "delete from  T_RegSkpxx ";
                    SqlMapper.Execute(dbConn, deleteSql, null, transaction);
                    SqlMapper.Execute(dbConn, SkpInsertSql, skpXx, transaction);
                }
                catch (Exception ex)
                {
                    error = ex.ToString();
                    transaction.Rollback();
                    return false;
                }
                transaction.Commit();
                return true;
            }
        }

        public void AddSkpxxData(IDbConnection conn,T_RegSkpxx skpxx)
        {
            lock (SQLiteHelper.LockHelper)
            {
               
                    // The count check makes repeated calls harmless. Replacing an existing
                    // registration is left to `SysncSkpxxData`.
                    string  selectCountSql = "select count(*) from  T_RegSkpxx ";
                    var count = SqlMapper.ExecuteScalar<int>(conn, selectCountSql);
                    if (count == 0)
                    {
                        SqlMapper.Execute(conn, SkpInsertSql, skpxx);
                    }
            }
           
        }


        #region IPublisherSysnSaveProcent 成员

        /// <summary>
        /// Raised once per processed invoice with the current percentage, and only when someone has
        /// subscribed.
        /// </summary>
        public event EventHandler<EventBrokerArgs<int>> SysnSaveProcentEvent;

        #endregion
    }
}
