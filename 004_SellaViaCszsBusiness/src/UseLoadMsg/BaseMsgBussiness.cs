/*
 * Moves messages between GeneralMsgMode objects and the T_TsXx and T_Fjlb tables, a message row
 * plus its attachment rows, in SQLite databases chosen per year. A message's publish year and
 * owner pick its database: MsgPubType "0" uses the anonymous login's folder, any other value uses
 * the given user's. Writes run under SQLiteHelper.LockHelper. LoadGeneralMsgs fills the
 * GeneralMsgs cache that GetUnReadMessageCount counts from, so the count is 0 until it has run.
 * Each instance loads only its own MessageType.
 */
using Dapper;
using SellaVia.Common.ExtendUtil;
using SellaVia.Cszs.Business.SqliteDB;
using SellaVia.Cszs.Business.UserLogin;
using SellaVia.Cszs.Mode.Notice;
using SellaVia.Cszs.Mode.UserLogin;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;

namespace SellaVia.Cszs.Business.UseLoadMsg
{
    public class BaseMsgBussiness
    {
        private UserLoginMode _userLogin;
        /// <summary>
        /// Cache filled by LoadGeneralMsgs; it is null until then.
        /// </summary>
        public List<GeneralMsgMode> GeneralMsgs = null;
        public BaseMsgBussiness(UserLoginMode userLogin, string msgType)
        {
            this._userLogin = userLogin;
            this.MessageType = msgType;
        }

        /// <summary>
        /// Filter used by LoadUserMsg: only rows whose MsgType equals this value are loaded.
        /// </summary>
        public string MessageType
        {
            get;
            set;
        }

        public int GetUnReadMessageCount()
        {
            if (GeneralMsgs == null) return 0;

            return GeneralMsgs.FindAll(p => p.IsRead == false).Count;
        }

        /// <summary>
        /// Stores each message through GetTsXx and AddTsxx in the database for its publish year. It
        /// returns only messages that were newly inserted and published in the current year.
        /// Messages already present by Id and failed inserts are left out of the result. Messages
        /// from other years are stored but not returned.
        /// </summary>
        public List<GeneralMsgMode> AddNotic(UserLoginMode userLogin, List<GeneralMsgMode> generalMsgs)
        {
            List<GeneralMsgMode> newMsgs = new List<GeneralMsgMode>();
            foreach (GeneralMsgMode gerGeneralMsg in generalMsgs)
            {
                UserLoginMode currUserLogin = null;
                // MsgPubType "0" sends the message to the anonymous login's database rather than
                // the current user's.
                if (gerGeneralMsg.MsgPubType == "0")
                {
                    currUserLogin = UserLoginMode.GetAnonymousUserLoginMode();
                }
                else
                {
                    currUserLogin = userLogin;
                }

                String connStr = UserLoginBusiness.GetSqliteConnstr(gerGeneralMsg.PublishTime.Year, currUserLogin.GetPersionDir(), currUserLogin.Skpbh);

                T_TsXx tsxx = null;
                List<T_Fjlb> fjlbs = new List<T_Fjlb>();
                GetTsXx(gerGeneralMsg, out tsxx, fjlbs);
                bool isOK = AddTsxx(connStr, tsxx, fjlbs);
                if (isOK)
                {
                    if (gerGeneralMsg.PublishTime.Year == DateTime.Now.Year)
                    {
                        newMsgs.Add(gerGeneralMsg);
                    }
                }
            }

            return newMsgs;
        }

        /// <summary>
        /// Copies the message fields onto a new T_TsXx and appends one T_Fjlb per file to the
        /// caller's list, each linked back to the message through XxId. The list must not be null,
        /// and it is not cleared first.
        /// </summary>
        public void GetTsXx(GeneralMsgMode gerGeneralMsg, out T_TsXx tsxx, List<T_Fjlb> fjlbs)
        {
            tsxx = new T_TsXx();
            tsxx.Id = gerGeneralMsg.Id;
            tsxx.UserId = gerGeneralMsg.UserId;
            tsxx.MsgType = gerGeneralMsg.MsgType;
            tsxx.ToAddress = gerGeneralMsg.ToAddress;
            tsxx.Attachments = gerGeneralMsg.Attachments;
            tsxx.MsgShowStyle = gerGeneralMsg.MsgShowStyle;
            tsxx.IsRead = gerGeneralMsg.IsRead;

            tsxx.Url = gerGeneralMsg.Url;
            tsxx.IsUrl = gerGeneralMsg.IsUrl;
            tsxx.MsgTypeName = gerGeneralMsg.MessageTypeName;
            tsxx.Subject = gerGeneralMsg.Subject;
            tsxx.Body = gerGeneralMsg.Body;
            tsxx.IsFormHttp = gerGeneralMsg.IsFormHttp;
            tsxx.FormAddress = gerGeneralMsg.FormAddress;
            tsxx.PublishTime = gerGeneralMsg.PublishTime;
            tsxx.ModifyTime = gerGeneralMsg.ModifyTime;
            tsxx.MsgPubType = gerGeneralMsg.MsgPubType;

            foreach (var item in gerGeneralMsg.Files)
            {
                T_Fjlb fjlb = new T_Fjlb();
                fjlb.filePath = item.filePath;
                fjlb.fileName = item.fileName;
                fjlb.fileHash = item.fileHash;
                fjlb.XxId = tsxx.Id;
                fjlbs.Add(fjlb);
            }

        }

        /// <summary>
        /// Reverse of GetTsXx: rebuilds a GeneralMsgMode from a stored row and appends its
        /// attachment rows to item.Files.
        /// </summary>
        public GeneralMsgMode GetGerGeneralMsg(T_TsXx tsxx, IEnumerable<T_Fjlb> fjlbs)
        {
            GeneralMsgMode item = new GeneralMsgMode();
            item.Id = tsxx.Id;
            item.UserId = tsxx.UserId;
            item.MsgType = tsxx.MsgType;
            item.ToAddress = tsxx.ToAddress;
            item.Attachments = tsxx.Attachments;
            item.MsgShowStyle = tsxx.MsgShowStyle;
            item.IsRead = tsxx.IsRead;

            item.Url = tsxx.Url;
            item.MsgPubType = tsxx.MsgPubType;
            item.IsUrl = tsxx.IsUrl;
            item.MessageTypeName = tsxx.MsgTypeName;
            item.Subject = tsxx.Subject;
            item.Body = tsxx.Body;
            item.IsFormHttp = tsxx.IsFormHttp;
            item.FormAddress = tsxx.FormAddress;
            item.PublishTime = tsxx.PublishTime;
            item.ModifyTime = tsxx.ModifyTime;

            foreach (var fjlb in fjlbs)
            {
                FileMode file = new FileMode();
                file.filePath = fjlb.filePath;
                file.fileName = fjlb.fileName;
                file.fileHash = fjlb.fileHash;
                item.Files.Add(file);
            }


            return item;
        }


        /// <summary>
        /// Inserts the message and its attachments in one transaction, and only when no T_TsXx row
        /// has the same Id; it returns true only in that case. An existing Id inserts nothing and
        /// returns false. Any exception rolls the transaction back and also returns false, so the
        /// message and its attachments are kept or undone together. Calls that also take LockHelper
        /// cannot slip in between the count and the insert.
        /// </summary>
        public static bool AddTsxx(string conStr, T_TsXx tsxx, List<T_Fjlb> fjlbs)
        {
            bool isOk = false;
            lock (SQLiteHelper.LockHelper)
            {
                using (IDbConnection conn = new SQLiteConnection(conStr))
                {
                    conn.Open();

                    IDbTransaction transaction = conn.BeginTransaction(); //获取事务对象

                    try
                    {
                        string strselectCount = "select count(*) from T_TsXx where  Id=@Id";
                        int selectCount = conn.ExecuteScalar<int>(strselectCount, new { Id = tsxx.Id });
                        if (selectCount == 0)
                        {
                            string sqlInsert = "insert into T_TsXx (Id,UserId,PublishTime,ModifyTime,MsgPubType,MsgType,MsgTypeName,FormAddress,IsUrl,Url,IsFormHttp,Subject,Body,ToAddress,Attachments,MsgShowStyle,IsRead,sftb,tbsj,VersionCode)VALUES (@Id,@UserId,@PublishTime,@ModifyTime,@MsgPubType,@MsgType,@MsgTypeName,@FormAddress,@IsUrl,@Url,@IsFormHttp,@Subject,@Body,@ToAddress,@Attachments,@MsgShowStyle,@IsRead,@sftb,@tbsj,@VersionCode)";
                            // Dapper binds each @name from the property of tsxx with the same
                            // name, so T_TsXx must expose every listed column, including sftb,
                            // tbsj and VersionCode.
                            conn.Execute(sqlInsert, tsxx, transaction);

                            foreach (var fjlb in fjlbs)
                            {
                                string strjsqlInserts = "insert into T_Fjlb (Id,XxId,fileHash,filePath,fileName,sftb,tbsj,VersionCode)VALUES (@Id,@XxId,@fileHash,@filePath,@fileName,@sftb,@tbsj,@VersionCode)";
                                // Same binding for each attachment row, so T_Fjlb must expose Id,
                                // sftb, tbsj and VersionCode as well.
                                conn.Execute(strjsqlInserts, fjlb, transaction);
                            }

                            isOk = true;
                        }

                        transaction.Commit();
                    }
                    catch (Exception)
                    {
                        transaction.Rollback();
                    }


                }
            }
            return isOk;
        }

        /// <summary>
        /// Marks the in-memory message as read first, then sets IsRead=1 on the row with its Id in
        /// the database for its publish year. As in AddNotic, MsgPubType "0" redirects to the
        /// anonymous login's database.
        /// </summary>
        public void UpdateTsxxReadState(UserLoginMode userLogin, GeneralMsgMode tsxx)
        {
            if (tsxx.MsgPubType == "0")
            {

                userLogin = UserLoginMode.GetAnonymousUserLoginMode();
            }
            lock (SQLiteHelper.LockHelper)
            {
                tsxx.IsRead = true;
                String connStr = UserLoginBusiness.GetSqliteConnstr(tsxx.PublishTime.Year, userLogin.GetPersionDir(), userLogin.Skpbh);

                using (IDbConnection conn = new SQLiteConnection(connStr))
                {
                    conn.Open();
                    string strSql = "update T_TsXx set IsRead=1 where  Id=@Id";
                    conn.Execute(strSql, new { Id = tsxx.Id });
                }
            }
        }
        /// <summary>
        /// For a Normal login, merges the user's messages with the anonymous ones and caches them
        /// newest first; other login types load only their own. For Normal, the returned list is
        /// the unsorted merge, the user's block then the anonymous block, while GeneralMsgs holds
        /// the sorted copy.
        /// </summary>
        public List<GeneralMsgMode> LoadGeneralMsgs(UserLoginMode userLogin)
        {
            List<GeneralMsgMode> genGeneralMsgs = new List<GeneralMsgMode>();
            if (userLogin.LoginType == LoginTypeEnum.Normal)
            {
                genGeneralMsgs.AddRange(LoadUserMsg(userLogin));
                genGeneralMsgs.AddRange(LoadUserMsg(UserLoginMode.GetAnonymousUserLoginMode()));

                this.GeneralMsgs = genGeneralMsgs.OrderByDescending(p => p.PublishTime).ToList();
            }
            else
            {
                genGeneralMsgs.AddRange(LoadUserMsg(userLogin));
                this.GeneralMsgs = genGeneralMsgs;
            }
            return genGeneralMsgs;
        }
        /// <summary>
        /// Reads only the database for the current year, so messages stored under earlier publish
        /// years are not loaded here. Each message's attachments come from a second query on the
        /// same connection. This works because Dapper's default buffered Query has already read
        /// every T_TsXx row before the loop starts.
        /// </summary>
        private List<GeneralMsgMode> LoadUserMsg(UserLoginMode userLogin)
        {
            List<GeneralMsgMode> generalMsgs = new List<GeneralMsgMode>();
            String connStr = UserLoginBusiness.GetSqliteConnstr(DateTime.Now.Year, userLogin.GetPersionDir(), userLogin.Skpbh);
            IEnumerable<T_TsXx> tsxxs = null;
            IEnumerable<T_Fjlb> fjlbs = null;

            string strtsxx = "select * from T_TsXx where MsgType=@MsgType order by PublishTime desc";
            using (IDbConnection conn = new SQLiteConnection(connStr))
            {
                conn.Open();
                tsxxs = conn.Query<T_TsXx>(strtsxx, new { MsgType = this.MessageType });
                foreach (var tsxx in tsxxs)
                {
                    string strjs = "select * from T_Fjlb where XxId =@XxId";
                    fjlbs = conn.Query<T_Fjlb>(strjs, new { XxId = tsxx.Id });
                    generalMsgs.Add(GetGerGeneralMsg(tsxx, fjlbs));
                }
            }

            return generalMsgs;
        }
    }
}
