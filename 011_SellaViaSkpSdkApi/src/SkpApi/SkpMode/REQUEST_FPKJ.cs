using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using SellaVia.Common.Util.SequelMaxNet;
using System.Reflection;

namespace SellaVia.SkpSdkApi.SkpApi.SkpMode
{
    /// <summary>
    /// 发票开具请求对象
    /// </summary>
    public class REQUEST_FPKJ
    {
        /// <summary>
        /// 发票请确流水号，由接入系统维护。 不可重复。
        /// </summary>
        public string FPQQLSH
        {
            get;
            set;
        }
        /// <summary>
        /// 开票类型， 正票填写’正票'， 红票填写’红票'， 不可为空
        /// </summary>
        public string KPLX
        {
            get;
            set;
        }
        /// <summary>
        /// 机器计算税额商额不知道如何填写
        /// </summary>
        public string SGBZ
        {
            get;
            set;
        }
        /// <summary>
        /// 销售方纳税人识别号
        /// </summary>
        public string XSF_NSRSBH
        {
            get;
            set;
        }
        /// <summary>
        /// 销售方名称
        /// </summary>
        public string XSF_MC
        {
            get;
            set;
        }
        /// <summary>
        /// 销售方地址和电话， 中间无空格
        /// </summary>
        public string XSF_DZDH
        {
            get;
            set;
        }
        /// <summary>
        /// 销售方银行账号， 银行名称、 账号等，有分隔符要求， 中间无空格
        /// </summary>
        public string XSF_YHZH
        {
            get;
            set;
        }
        /// <summary>
        /// 购买方纳税人识别号
        /// </summary>
        public string GMF_NSRSBH
        {
            get;
            set;
        }
        /// <summary>
        /// 购买方名称
        /// </summary>
        public string GMF_MC
        {
            get;
            set;
        }
        /// <summary>
        /// 购买方地址及电话等
        /// </summary>
        public string GMF_DZDH
        {
            get;
            set;
        }
        /// <summary>
        /// 购买方银行账号， 银行名称、 账号等   中间无空格
        /// </summary>
        public string GMF_YHZH
        {
            get;
            set;
        }
        /// <summary>
        /// 发票开票人， 不可为空
        /// </summary>
        public string KPR
        {
            get;
            set;
        }
        /// <summary>
        /// 发票收款人， 不可为空
        /// </summary>
        public string SKR
        {
            get;
            set;
        }
        /// <summary>
        /// 发票复合人， 不可为空
        /// </summary>
        public string FHR
        {
            get;
            set;
        }
        /// <summary>
        /// 自动开蓝票交付
        /// </summary>
        public string YFP_DM
        {
            get;
            set;
        }
        /// <summary>
        /// 自动开蓝票发票号码
        /// </summary>
        public string YFP_HM
        {
            get;
            set;
        }
        /// <summary>
        /// 价税合计， 开蓝字发票时，为被冲红发票的价税合计，右对齐，小数点后2位，小于1000.00前面补’...'共14位， 与HJJE合计为19位货物或应税劳务、服务名称列表用
        /// </summary>
        public string JSHJ
        {
            get;
            set;
        }
        /// <summary>
        /// 总金额"】'总金额' 开蓝字发票时， 为被冲红发票的价税合计，右对齐，小数点后2位，小于1000.00前面补’...'共14位， 与HJJE合计为19位
        /// </summary>
        public string HJJE
        {
            get;
            set;
        }
        /// <summary>
        /// 总税额
        /// </summary>
        public string HJSE
        {
            get;
            set;
        }
        /// <summary>
        /// 备注， 1、代开发票需加入： 代开单位：XXXX税务代开发票专用1位多重票发票备注长度为450。 2、重庆发票需加入： 公司名+税号 + 封装\x000B+ “:”+ 发票备注 + 封装\x000B。
        /// 3、广东解密信息适用于广东货运发票发票号码+”-”+真伪验证码： 例如： 12392839-abcd。 
        /// 4、广东商品用七位编码的: 扣除税费2 + 发票备注。  6、湖南的网络发票需加上字符TEXT_SIGN:YHWLJTZZS01。7、内蒙：付款方式 + “！” +  车辆牌照号码 + “！” + 发动机号码；
        /// 长度不得超过400个字符（含报税号）；；;9、济南：“代开单位：” +代开单位全称  发票限额16万元以下的</size>10、内蒙
        /// 鄂尔多斯： 付款方 + “！” +  区县级代码（别的区县使用时再找区县代码）+ “！” + 打印机编码 + “！” + 报税日期年月日
        /// </summary>
        public string BZ
        {
            get;
            set;
        }
        /// <summary>
        /// 填写依据如下：
        /// 广东省地方税务局广东省国家税务局关于
        /// 全面推行通行费电子发票的通知 粤地税函[2016]533 号
        /// 不填写：空
        /// </summary>
        public string BMB_BBH
        {
            get;
            set;
        }
        /// <summary>
        /// 多行信息结构体
        /// </summary>
        public List<REQUEST_FPKJ_Mx> FpkjMx
        {
            get;
            set;
        }
        /// <summary>
        /// Fills this request from FPKJ XML: header fields from COMMON_FPKJ_FPT and one
        /// REQUEST_FPKJ_Mx per COMMON_FPKJ_XMXX element.
        /// </summary>
        public void Decode(string xml)
        {
            // The list is replaced on every call, so decoding twice does not accumulate line
            // items.
            FpkjMx = new List<REQUEST_FPKJ_Mx>();
            Document document = new Document();

            // 根据本对象的属性注册解析事件
            PropertyInfo[] propertys = GetType().GetProperties();
            for (int i = 0; i < propertys.Length; i++)
            {
                PropertyInfo pi = propertys[i];
                string name = pi.Name;
                document.RegisterEndElementDelegate("business|REQUEST_COMMON_FPKJ|COMMON_FPKJ_FPT|" + name, text =>
                    {
                        // FpkjMx is a list and cannot be set from element text; its items come
                        // from the XMXXS handlers below.
                        if (pi.Name == "FpkjMx")
                        {
                        }
                        else if (!string.IsNullOrEmpty(text))
                        {
                            // All other header properties are strings, so ChangeType just passes
                            // the text through.
                            pi.SetValue(this, Convert.ChangeType(text, pi.PropertyType), null);
                        }
                    }
                    );
            }
            // 设置多行信息
            REQUEST_FPKJ_Mx mx = null;
            document.RegisterStartElementDelegate("business|REQUEST_COMMON_FPKJ|COMMON_FPKJ_XMXXS|COMMON_FPKJ_XMXX", text =>
              {
                  mx = new REQUEST_FPKJ_Mx();
                  FpkjMx.Add(mx);
              }

              );
            // 注册解析开票明细中属性事件
            PropertyInfo[] fc = typeof(REQUEST_FPKJ_Mx).GetProperties();
            for (int i = 0; i < fc.Length; i++)
            {
                PropertyInfo pi = fc[i];
                string name = pi.Name;
                document.RegisterEndElementDelegate("business|REQUEST_COMMON_FPKJ|COMMON_FPKJ_XMXXS|COMMON_FPKJ_XMXX|" + name, text =>
                    {
                        if (!string.IsNullOrEmpty(text))
                        {
                            // A field seen before any XMXX start gets a null mx, and SetValue
                            // throws; FPHXZ is an int, so non-numeric text throws FormatException.
                            pi.SetValue(mx, Convert.ChangeType(text, pi.PropertyType), null);
                        }
                    }
                    );
            }
            try
            {
                document.Open(xml);
            }
            catch (Exception e)
            {
                // Wraps any parse or conversion failure, carrying the original exception text and
                // the full input XML in the message.
                throw new Exception("解码开票结果异常：" + e.ToString() + "\r\n" + xml);
            }
        }
    }
    /// <summary>
    /// 开票明细信息
    /// REQUEST_COMMON_FPKJ/COMMON_FPKJ_XMXXS/COMMON_FPKJ_XMXX
    /// </summary>
    public class REQUEST_FPKJ_Mx
    {
        /// <summary>
        /// 发票行性质。 0， 正常行； 1， 折扣行； 2， 被折扣行。 缺省为0
        /// </summary>
        public int FPHXZ
        {
            get;
            set;
        }
        /// <summary>
        /// 货物或应税劳务、服务名称。 与'规格型号'、 '单位'、 '数量'、 '单价'、 '金额'、 '税额'这6个字段在一起表示一组完整的行数据
        /// </summary>
        public string XMMC
        {
            get;
            set;
        }
        /// <summary>
        /// 规格型号。 长度不要超过40个字节
        /// </summary>
        public string GGXH
        {
            get;
            set;
        }
        /// <summary>
        /// 单位。 长度不要超过10个字节
        /// </summary>
        public string DW
        {
            get;
            set;
        }
        /// <summary>
        /// 数量。 要求小数点精度不要超过6位
        /// </summary>
        public string XMSL
        {
            get;
            set;
        }
        /// <summary>
        /// 单价。 要求小数点精度不要超过6位
        /// </summary>
        public string XMDJ
        {
            get;
            set;
        }
        /// <summary>
        /// 金额， 要求小数点精度不要超过6位
        /// </summary>
        public string XMJE
        {
            get;
            set;
        }
        /// <summary>
        /// 税率。 由于直接取那一个税种的税率存在问题(一个商品可能对应多个税种)， 暂时传空，
        /// 开票机取商品分类对应的税率， 此规则可能后继会修改
        /// </summary>
        public string SL
        {
            get;
            set;
        }
        /// <summary>
        /// 税额
        /// </summary>
        public string SE
        {
            get;
            set;
        }
        /// <summary>
        /// ‘商品编码’， 长度19位， 不可空， 需要开票机审查， 必须存在于开票机商品编码库， 如果开票机检验不通过（目前检查规则较少） 无法进行开票。
        /// </summary>
        public string SPBM
        {
            get;
            set;
        }
        /// <summary>
        /// ‘自行编码’， 长度20位， 可空， 发票的一个扩展字段， 如果不为空需要记录库存信息
        /// </summary>
        public string ZXBM
        {
            get;
            set;
        }
        /// <summary>
        /// 长度1位， 1: 享受； 0： 不享受
        /// </summary>
        public string YHZCBS
        {
            get;
            set;
        }
        /// <summary>
        /// 长度1位， 1: 享受； 0： 不享受
        /// </summary>
        public string LSLBS
        {
            get;
            set;
        }
        /// <summary>
        /// 长度1位， 1: 享受； 0： 不享受
        /// </summary>
        public string ZZSTSGL
        {
            get;
            set;
        }
    }
}
