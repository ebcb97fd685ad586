/*
 * Finds and marks invoices awaiting sync across local SQLite databases, one per connection string.
 * CheckUnUpdateData counts rows with sftb = 0 in the five invoice tables of each database for
 * which UserLoginBusiness.QuerySkpxx returns a record. QueryUnSysFp and UpdateSysFp each work on
 * one database and one invoice code. They dispatch to one of five per-code handlers held in fields
 * and built with fixed codes. QueryUnSysFp pairs each unsynced invoice with its detail lines in an
 * FpWraper.
 */
using System.Collections.Generic;
using System.Linq;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using SellaVia.SkpSdkApi.SkpApi.FPQueryMode;
using SellaVia.Cszs.Mode.HttpSysData;
using SellaVia.Cszs.Business.UserLogin;
using SellaVia.Cszs.Business.InvoiceManagement;
using System.Data;
using System.Data.SQLite;
using Dapper;

namespace SellaVia.Cszs.Business.InvoiceManagement
{
    /// <summary>
    /// 负责发票的入库系统
    /// </summary>
    public class SyncDbFpToServedrBussiness
    {
        /// <summary>
        /// There is one handler per supported code. "004007" is not among them, so the combined
        /// code is ignored by both dispatch methods.
        /// </summary>
        private Fp004Business _fp004Business = new Fp004Business("004");
        private Fp007Business _fp007Business = new Fp007Business("007");
        private Fp026Business _fp026Business = new Fp026Business("026");
        private Fp005Business _fp005Business = new Fp005Business("005");
        private Fp025Business _fp025Business = new Fp025Business("025");
        /// <summary>
        /// 检测未入库的发票
        /// </summary>
        /// <param name="connStrs"></param>
        /// <returns></returns>
        public Dictionary<string, int> CheckUnUpdateData(List<string> connStrs)
        {
            var result = new Dictionary<string, int>();

            foreach (var connStr in connStrs)
            {
                // A null lookup result skips that database entirely, so it never appears in the
                // returned dictionary.
                var userLoginBusiness = new UserLoginBusiness();
                T_RegSkpxx dzSkpXx = userLoginBusiness.QuerySkpxx(connStr);

                if (dzSkpXx == null)
                {
                    continue;
                }
                int total = 0;
                // The five per-table counts are stacked and summed, e.g. 2, 0, 1, 0 and 0 give 3.
                // UNION ALL is needed because plain UNION would merge equal counts such as the two
                // zeros and change the sum.
                string sql = string.Format(@"select sum(total) from
                        (
                        select count(*) as total from t_fp004  where sftb =0 
                        UNION all
                        select count(*) as total from t_fp005  where  sftb =0 
                        UNION all
                        select count(*) as total from t_fp025  where  sftb =0 
                        UNION all
                        select count(*) as total from t_fp026  where  sftb =0 
                        UNION all
                        select count(*) as total from t_fp007  where sftb =0 
                        )");
                using (IDbConnection conn = new SQLiteConnection(connStr))
                {
                    conn.Open();
                    total = conn.ExecuteScalar<int>(sql);
                    // Only databases with at least one pending row are added. Dictionary.Add
                    // throws if a connection string with pending rows appears twice in connStrs.
                    if (total > 0)
                    {
                        result.Add(connStr, total);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 更新发票入库状态
        /// </summary>
        /// <param name="connStr"></param>
        /// <param name="fplxdm"></param>
        /// <param name="fpid"></param>
        /// <param name="error"></param>
        public void UpdateSysFp(string connStr, string fplxdm, string fpid, ref string error)
        {
            // Codes other than the five listed do nothing and leave error unchanged. Each handler
            // takes fpid before fplxdm, the reverse of this method's order.
            if (fplxdm == "004")
            {
                this._fp004Business.UpdateSysFp(connStr, fpid, fplxdm, ref error);
            }
            else if (fplxdm == "007")
            {
                this._fp007Business.UpdateSysFp(connStr, fpid, fplxdm, ref error);
            }
            else if (fplxdm == "026")
            {
                this._fp026Business.UpdateSysFp(connStr, fpid, fplxdm, ref error);
            }
            else if (fplxdm == "005")
            {
                this._fp005Business.UpdateSysFp(connStr, fpid, fplxdm, ref error);
            }
            else if (fplxdm == "025")
            {
                this._fp025Business.UpdateSysFp(connStr, fpid, fplxdm, ref error);

            }

        }

        /// <summary>
        /// 查询未同步的发票
        /// </summary>
        /// <param name="connStr"></param>
        /// <param name="fplxdm"></param>
        /// <returns></returns>
        public List<FpWraper> QueryUnSysFp(string connStr, string fplxdm)
        {
            // An unknown code returns an empty list, not null. Every invoice found triggers its
            // own detail query through the handler.
            List<FpWraper> result = new List<FpWraper>();
            if (fplxdm == "004")
            {
                var fpList = this._fp004Business.QueryUnSysFp(connStr);
                foreach (var t in fpList)
                {
                    FpWraper fpWraper = new FpWraper();
                    fpWraper.fp = t;
                    fpWraper.fpmx = this._fp004Business.QueryUnSysFpMx(connStr, t.Id);
                    result.Add(fpWraper);
                }
                

            }
            else if (fplxdm == "007")
            {
                var fpList = this._fp007Business.QueryUnSysFp(connStr);
                foreach (var t in fpList)
                {
                    FpWraper fpWraper = new FpWraper();
                    fpWraper.fp = t;
                    fpWraper.fpmx = this._fp007Business.QueryUnSysFpMx(connStr, t.Id);
                    result.Add(fpWraper);
                }

            }
            else if (fplxdm == "026")
            {
                var fpList = this._fp026Business.QueryUnSysFp(connStr);
                foreach (var t in fpList)
                {
                    FpWraper fpWraper = new FpWraper();
                    fpWraper.fp = t;
                    fpWraper.fpmx = this._fp026Business.QueryUnSysFpMx(connStr, t.Id);
                    result.Add(fpWraper);
                }
            }
            else if (fplxdm == "005")
            {
                var fpList = this._fp005Business.QueryUnSysFp(connStr);
                foreach (var t in fpList)
                {
                    FpWraper fpWraper = new FpWraper();
                    fpWraper.fp = t;
                    // Code 005 keeps no detail rows and its QueryUnSysFpMx returns null, so an
                    // empty list is set to keep fpmx non-null.
                    fpWraper.fpmx = new List<Ifp_mx>();
                    result.Add(fpWraper);
                }
            }
            else if (fplxdm == "025")
            {
                var fpList = this._fp025Business.QueryUnSysFp(connStr);
                foreach (var t in fpList)
                {
                    FpWraper fpWraper = new FpWraper();
                    fpWraper.fp = t;
                    // For the other codes, fpmx holds whatever the handler's QueryUnSysFpMx
                    // returns for that invoice's Id.
                    fpWraper.fpmx = this._fp025Business.QueryUnSysFpMx(connStr, t.Id);
                    result.Add(fpWraper);
                }
            }
            return result;

        }


    }
}
