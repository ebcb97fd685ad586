/*
 * Keeps the customer table T_Jckhxx in step with buyer data from an invoice. Every statement runs
 * on the caller's connection inside the caller's transaction.
 */
using Dapper;
using SellaVia.SkpSdkApi.SkpApi.FPQueryMode;
using System.Data;

namespace SellaVia.Cszs.Business.InvoiceManagement
{
    /// <summary>
    /// 基础信息业务-客户信息页面
    /// </summary>
    public class JckxxBusiness
    {
        /// <summary>
        /// 同步客户信息
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="transaction"></param>
        /// <param name="jckhxx"></param>
        /// <param name="tipMsg"></param>
        public static void SyncJckxx(IDbConnection conn, IDbTransaction transaction, T_Jckhxx jckhxx, ref string tipMsg)
        {

            // With neither tax id nor name there is no key, so only tipMsg is set and nothing is
            // written. The other paths leave tipMsg unchanged.
            if (string.IsNullOrEmpty(jckhxx.ghdwsbh) && string.IsNullOrEmpty(jckhxx.ghdwmc))
            {
                tipMsg = "存在客户信息为空的发票";
                return;
            }
            else if (string.IsNullOrEmpty(jckhxx.ghdwsbh))
            {
                // A name without a tax id is inserted with no duplicate check, so each such call
                // adds another row.
                var insert = @"insert into T_Jckhxx (Id,fplxdm,ghdwsbh,ghdwmc,ghdwdzdh,ghdwyhzh,kprqsj,VersionCode)VALUES (@Id,@fplxdm,@ghdwsbh,@ghdwmc,@ghdwdzdh,@ghdwyhzh,@kprqsj,@VersionCode)"; ;
                conn.Execute(insert, jckhxx, transaction: transaction);
                return;
            }

            var sql2 = "select count(*) from T_Jckhxx where   ghdwmc =@ghdwmc";
            // Existence is tested by name alone.
            var count = conn.ExecuteScalar<int>(sql2, new { jckhxx.ghdwmc }, transaction);
            if (count == 0)
            {
                var insert = @"insert into T_Jckhxx (Id,fplxdm,ghdwsbh,ghdwmc,ghdwdzdh,ghdwyhzh,kprqsj,VersionCode)VALUES (@Id,@fplxdm,@ghdwsbh,@ghdwmc,@ghdwdzdh,@ghdwyhzh,@kprqsj,@VersionCode)"; ;
                conn.Execute(insert, jckhxx, transaction: transaction);
            }
            else
            {
                // The update matches both tax id and name and only rows with an older kprqsj, so
                // an older or same-dated invoice changes nothing. A name stored under another tax
                // id gets neither an insert nor an update.
                var update = "update T_Jckhxx set fplxdm=@fplxdm, ghdwdzdh=@ghdwdzdh,ghdwyhzh=@ghdwyhzh,kprqsj=@kprqsj,VersionCode=@VersionCode where ghdwsbh=@ghdwsbh and ghdwmc =@ghdwmc and kprqsj<@kprqsj";
                conn.Execute(update, jckhxx, transaction: transaction);
            }


        }
    }
}
