/*
 * Inserts or updates one product row in T_Jcspml, keyed by spbm, on the caller's connection and
 * transaction.
 */
using Dapper;
using SellaVia.SkpSdkApi.SkpApi.FPQueryMode;
using System.Data;

namespace SellaVia.Cszs.Business.InvoiceManagement
{
    /// <summary>
    /// 基础信息业务-基础商品目录页面
    /// </summary>
    public class JcspmlBussiness
    {
        public static void SyncJcspml(IDbConnection conn, IDbTransaction transaction, T_Jcspml jcspml)
        {
            // spbm is the only key, so a product without one is skipped without any write.
            if (string.IsNullOrEmpty(jcspml.spbm)) { return; }

            var sql2 = "select count(*) from T_Jcspml where  spbm=@spbm";
            // A count of zero leads to an insert; any other count leads to an update.
            var count = conn.ExecuteScalar<int>(sql2, new { jcspml.spbm }, transaction);
            if (count == 0)
            {
                var insert = "insert into T_Jcspml (Id,spmc,fplxdm,sl,hsbz,spsm,ggxh,dw,spbm,zxbm,yhzcbs,slbs,zzstsgl,kprqsj,VersionCode)VALUES (@Id,@spmc,@fplxdm,@sl,@hsbz,@spsm,@ggxh,@dw,@spbm,@zxbm,@yhzcbs,@slbs,@zzstsgl,@kprqsj,@VersionCode)";
                conn.Execute(insert, jcspml, transaction: transaction);
            }
            else
            {
                // Only rows with an older kprqsj change, so an earlier or same-dated invoice never
                // replaces stored data. spbm itself is not rewritten.
                var update = "update T_Jcspml set spmc=@spmc,fplxdm=@fplxdm,sl=@sl,hsbz=@hsbz,spsm=@spsm,ggxh=@ggxh,dw=@dw,zxbm=@zxbm,yhzcbs=@yhzcbs,slbs=@slbs,zzstsgl=@zzstsgl,kprqsj=@kprqsj,VersionCode=@VersionCode where spbm=@spbm and kprqsj<@kprqsj";
                conn.Execute(update, jcspml, transaction: transaction);
            }

        }
    }
}
