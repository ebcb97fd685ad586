/*
 * Carries the fields for registering an invoicing machine and rewrites fplx, a run of
 * three-character type codes, into the &-separated form through SetFplxWithSplit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SellaVia.SkpSdkApi.SkpApi.SkpMode
{
    /// <summary>
    /// 开票机注册模型,用于获取配置信息和注册开票机请求
    /// </summary>
    public class RegisterSkpMode
    {
        /// <summary>
        /// 纳税人识别号,必填,27位字符
        /// </summary>
        public string sh
        {
            get;
            set;
        }
        /// <summary>
        /// 开票机编号
        /// </summary>
        public string skph
        {
            get;
            set;
        }
        /// <summary>
        /// 授权开始时间
        /// </summary>
        public string sqkssj
        {
            get;
            set;
        }
        /// <summary>
        /// 授权结束时间
        /// </summary>
        public string sqjssj
        {
            get;
            set;
        }
        /// <summary>
        /// 税务管理机关代码第二部分
        /// </summary>
        public string swjgdm2
        {
            get;
            set;
        }
        /// <summary>
        /// 发票种类,由3位类型代码连续拼接而成,
        /// 需转换为税控的格式(&分割)
        /// </summary>
        public string fplx
        {
            get;
            set;
        }
        /// <summary>
        /// 将fplx按3位一组拆分,转换为符合发票规范的格式,分割符为&
        /// </summary>
        public void SetFplxWithSplit()
        {
            List<string> strCollection = new List<string>();
            string front = fplx;
            // Each pass moves the first three characters into the list, so fplx must be a multiple
            // of three long. For "00400" the second pass leaves "00" and Substring(0, 3) throws
            // ArgumentOutOfRangeException, and a null fplx throws on Length.
            while (front.Length > 0)
            {
                strCollection.Add(front.Substring(0, 3));
                front = front.Substring(3, front.Length - 3);
            }
            // 用新的&符号做分割符
            StringBuilder sb = new StringBuilder();
            foreach (string str in strCollection)
            {
                sb.Append(str);
                sb.Append("&");
            }
            // Trimming the trailing & turns "004007009" into "004&007&009". An empty fplx stays
            // empty, and running the method again on this result would split across the & signs.
            fplx = sb.ToString().TrimEnd('&');
        }
    }
}
