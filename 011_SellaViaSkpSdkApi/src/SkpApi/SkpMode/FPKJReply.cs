/*
 * Holds the result fields of a reply and fills them from response XML. Decode first runs the raw
 * text through XmlHelper.RemoveAllTag with ewm markers and logs whether that produced text. It
 * then registers one reflection-driven handler per public property on business|body|output|<name>.
 * Finally it opens the processed text rather than the original, and wraps any failure from Open in
 * a new exception.
 */
using SellaVia.Common.Util.Helpers;
using SellaVia.Common.Util.SequelMaxNet;
using NLog;
using System;
using System.Reflection;

namespace SellaVia.SkpSdkApi.SkpApi.SkpMode
{
    /// <summary>
    /// 单张电子发票上传响应
    /// </summary>
    public class FPKJReply
    {
        private string _fplxdm = null;

        public string fplxdm
        {
            get { return _fplxdm; }
            set { _fplxdm = value; }
        }

        //fpdm  10	string	发票代码（唯一码？？？代开发票超过12位了？198601809001792294187？？？）
        private string _fpdm = null;

        public string fpdm
        {
            get { return _fpdm; }
            set { _fpdm = value; }
        }

        //    fphm  8	string	发票号码（唯一码？？？（代开发票超过12位了？190990991288？？？））
        private string _fphm = null;

        public string fphm
        {
            get { return _fphm; }
            set { _fphm = value; }
        }

        private string _kprq = null;

        public string kprq
        {
            get { return _kprq; }
            set { _kprq = value; }
        }

        private string _hjje = null;

        public string hjje
        {
            get { return _hjje; }
            set { _hjje = value; }
        }

        //    skm 56	string	税控码（注意：根据发票类型，通过不同的方式对该字段进行编码）
        private string _skm = null;

        public string skm
        {
            get { return _skm; }
            set { _skm = value; }
        }

        //    jym 16	string	校验码
        private string _jym = null;

        public string jym
        {
            get { return _jym; }
            set { _jym = value; }
        }

        private string _ewm = null;

        /// <summary>
        /// 二维码返回值（有此元素的发票类型有:代开发票,收购发票,部分机动车发票），
        /// 可用于各种条码类型获取，如；
        ///   addBarcode QR10 
        ///   addBarcode QRCODE
        ///   addBarcode QR ... 
        ///   
        /// 金税盘/税控盘发票可根据此节点加入第三方条码机的条码打印中，
        /// 号称010版本税控盘没有返回此节点，但ukey为什么返回？
        ///  addBarcode QR 18 0 200 200 'ewm=3D3A3A10-P33P343P382782781199902202000000010P0P3102P7012a274a2bad589f6be715ccc9f993e768        0'
        /// </summary>
        public string ewm
        {
            get { return _ewm; }
            set { _ewm = value; }
        }

        private string _returncode = null;

        public string returncode
        {
            get { return _returncode; }
            set { _returncode = value; }
        }

        private string _returnmsg = null;

        public string returnmsg
        {
            get { return _returnmsg; }
            set { _returnmsg = value; }
        }



        public void Decode(string xml)
        {
            LogManager.GetCurrentClassLogger().Debug("开始格式化电子发票数据....");
            // Receives the helper's error text through the out parameter. It is used only in the
            // warning below.
            string XmlError = "";
            // The markers passed are <ewm> and /ewm>. The result ed_xml, not xml, is what
            // Document.Open parses later.
            var ed_xml= SellaVia.Common.Util.Helpers.XmlHelper.RemoveAllTag(xml, "<ewm>", "/ewm>",out XmlError);
            // A null or empty result only logs a warning with the error text and the raw XML.
            // Decoding is not stopped here.
            if (string.IsNullOrEmpty(ed_xml))
            {
                LogManager.GetCurrentClassLogger().Warn("格式化电子发票出现错误：" + XmlError + "\r\n" + xml);
            }
            else
            {
                LogManager.GetCurrentClassLogger().Debug("完成格式化026");
            }

            

            var doc = new Document();
            var pis = this.GetType().GetProperties();
            for (int i = 0; i < pis.Length; i++)
            {
                PropertyInfo pi = pis[i];
                var propName = pi.Name;
                // Each closure captures its own pi, and empty text is skipped. All properties are
                // strings, so ChangeType returns the text unchanged.
                doc.RegisterEndElementDelegate("business|body|output|" + propName, text =>
                {
                    if (!string.IsNullOrEmpty(text))
                        pi.SetValue(this, Convert.ChangeType(text, pi.PropertyType), null);
                });
            }

            try
            {
                doc.Open(ed_xml);
            }
            catch (Exception ex)
            {
                // The new message carries the original exception's full ToString and the raw xml,
                // not the processed text. The original is not attached as InnerException, so
                // callers catching by type see only Exception.
                throw new Exception("解码开票结果异常：" + ex.ToString() + "\r\n" + xml);
            }
        }
    }
}
