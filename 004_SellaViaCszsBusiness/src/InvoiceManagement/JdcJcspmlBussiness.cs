/*
 * Inserts or updates one vehicle product row in T_JdcJcspml, keyed by spbm, inside the caller's
 * transaction.
 */
using Dapper;
using SellaVia.SkpSdkApi.SkpApi.FPQueryMode;
using System.Data;

namespace SellaVia.Cszs.Business.InvoiceManagement
{
    /// <summary>
    /// 基础信息业务-机动车基础商品目录页面
    /// </summary>
    public class JdcJcspmlBussiness
    {
        public static void SyncJdcJcspml(IDbConnection conn, IDbTransaction transaction, T_JdcJcspml jcspml)
        {

            // Without spbm there is no key to match, so the method returns without writing.
            if (string.IsNullOrEmpty(jcspml.spbm)) { return; }

            var sql2 = "select count(*) from T_JdcJcspml where  spbm=@spbm";
            // Zero matching rows means insert; otherwise the update below runs.
            var count = conn.ExecuteScalar<int>(sql2, new { jcspml.spbm }, transaction);
            if (count == 0)
            {
                var insert = @"insert into T_JdcJcspml (Id,cllx,fplxdm,spbm,zxbm,cpxh,dw,zzstsgl,yhzcbs,slbs,sftb,tbsj,kprqsj,VersionCode)VALUES (@Id,@cllx,@fplxdm,@spbm,@zxbm,@cpxh,@dw,@zzstsgl,@yhzcbs,@slbs,@sftb,@tbsj,@kprqsj,@VersionCode)";
                conn.Execute(insert, jcspml, transaction: transaction);
            }
            else
            {
                // fplxdm is not in the SET list, so the stored type code stays as first inserted.
                // The kprqsj<@kprqsj test stops an older invoice from replacing newer data.
                var update = "update T_JdcJcspml set cllx=@cllx,spbm=@spbm,zxbm=@zxbm,cpxh=@cpxh,dw=@dw,zzstsgl=@zzstsgl,yhzcbs=@yhzcbs,slbs=@slbs,sftb=@sftb,tbsj=@tbsj,kprqsj=@kprqsj,VersionCode=@VersionCode where spbm=@spbm and kprqsj<@kprqsj";
                conn.Execute(update, jcspml, transaction: transaction);
            }

        }
    }
}
