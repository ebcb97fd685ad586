/*
 * Fills its own string properties from reply XML by reflection. For each property name it
 * registers a handler on business|body|output|<name>, then parses the text once.
 */
using System;
using SellaVia.Common.Util.SequelMaxNet;

namespace SellaVia.SkpSdkApi.SkpApi.SkpMode
{
    public class FPBQReply
    {
        /// <summary>
        /// 开票密码
        /// </summary>
        public string keypwd { get; set; }
        /// <summary>
        /// 发票类型代码
        /// </summary>
        public string fplxdm { get; set; }
        /// <summary>
        /// 发票代码
        /// </summary>
        public string fpdm { get; set; }
        /// <summary>
        /// 发票号码
        /// </summary>
        public string fphm { get; set; }
        /// <summary>
        /// 授权码
        /// </summary>
        public string skpm { get; set; }
        /// <summary>
        /// 返回代码
        /// </summary>
        public string returncode { get; set; }
        /// <summary>
        /// 返回消息
        /// </summary>
        public string returnmsg { get; set; }

        public void Decode(string xml)
        {
            Document doc = new Document();
            var pinfos = this.GetType().GetProperties();

            foreach (var pi in pinfos)
            {
                string key = pi.Name;
                doc.RegisterEndElementDelegate("business|body|output|" + key, text =>
                {
                    // Empty element text is skipped, so the property keeps whatever value it had
                    // before Decode instead of being cleared.
                    if (!string.IsNullOrEmpty(text))
                    {
                        // All properties are strings, so ChangeType is a string-to-string
                        // conversion here. A non-string property added later would receive the tag
                        // text through ChangeType.
                        pi.SetValue(this, Convert.ChangeType(text, pi.PropertyType), null);
                    }

                });

            }
            doc.Open(xml);
        }
    }
}
