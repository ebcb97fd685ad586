/*
 * Turns reply XML into a list of DzfpKpResultItem objects, one for each RESPONSE_COMMON_FPKJ block
 * under business. A start handler opens a new item. Each closing child tag whose name matches an
 * item property then fills that property on the current item through reflection.
 */
using System;
using System.Collections.Generic;
using SellaVia.Common.Util.SequelMaxNet;

namespace SellaVia.SkpSdkApi.SkpApi.SkpMode
{
    public class DzfpKpReplyMode
    {
        /// <summary>
        /// This public field is created once per instance and Decode only appends to it, so
        /// decoding twice into one object keeps the items from the first run.
        /// </summary>
        public List<DzfpKpResultItem> DzfpKpResult = new List<DzfpKpResultItem>();

        public void Decode(string xml)
        {
            var doc = new Document();
            DzfpKpResultItem dzfpKpResult = null;
            doc.RegisterStartElementDelegate("business|RESPONSE_COMMON_FPKJ", text =>
            {
                // Reassigning the captured local points the later child handlers at this item. Two
                // blocks therefore give two items, each filled from its own children.
                dzfpKpResult = new DzfpKpResultItem();
                this.DzfpKpResult.Add(dzfpKpResult);
            });

            var pinfos = typeof(DzfpKpResultItem).GetProperties();

            foreach (var pi in pinfos)
            {

                string key = pi.Name;
                // Tag names must match property names exactly, for example FP_HM, and empty text
                // is skipped, so the property stays null. A new property on DzfpKpResultItem is
                // picked up with no other change.
                doc.RegisterEndElementDelegate("business|RESPONSE_COMMON_FPKJ|" + key, text =>
                {
                    if (!string.IsNullOrEmpty(text))
                    {
                        pi.SetValue(dzfpKpResult, Convert.ChangeType(text, pi.PropertyType), null);
                    }
                });

            }

            doc.Open(xml);
        }
    }

    public class DzfpKpResultItem
    {
        /// <summary>
        /// 发票请求流水号
        /// </summary>
        public string FPQQLSH { get; set; }
        /// <summary>
        /// 开票日期
        /// </summary>
        public string KPRQ { get; set; }
        /// <summary>
        /// 机器编号
        /// </summary>
        public string JQBH { get; set; }
        /// <summary>
        /// 返回参数
        /// </summary>
        public string RETURNCODE { get; set; }
        /// <summary>
        /// 返回信息
        /// </summary>
        public string RETURNMSG { get; set; }
        /// <summary>
        /// 发票号码
        /// </summary>
        public string FP_HM { get; set; }
        /// <summary>
        /// 发票代码
        /// </summary>
        public string FP_DM { get; set; }
        /// <summary>
        /// 发票密文
        /// </summary>
        public string FP_MW { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string BZ { get; set; }
    }
}
