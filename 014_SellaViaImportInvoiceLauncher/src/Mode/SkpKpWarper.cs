/*
 * The constructor creates four of the stage objects up front, so callers can fill their properties
 * without null checks; BaseFpkjWarper and Fpkj stay null until assigned.
 */
using System;
using SellaVia.SkpSdkApi.DzfpPush;
using SellaVia.SkpSdkApi.SkpApi.BaseMode;
using SellaVia.SkpSdkApi.SkpApi.FpKjMode;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;

namespace SellaVia.ImportInvoiceLauncher.Mode
{
    /// <summary>
    /// 记录税控开票时各个阶段的数据模型
    /// </summary>
    public class SkpKpWarper
    {
        public SkpKpWarper()
        {
            RequestSkpKp = new RequestSkpKpWarper();
            ReplySkpKpReslut = new ReplySkpKpReslutWarper();
            FpkjReply = new FPKJReply();
            Fp026PushInfor = new Fp026PushInforMode();
        }
        /// <summary>
        /// Not set by the constructor, so it reads as DateTime.MinValue until the request time is
        /// stored.
        /// </summary>
        public DateTime RequestKpTime { get; set; }

        public SingleFpkjWarper BaseFpkjWarper { get; set; }
        public RequestSkpKpWarper RequestSkpKp { get; set; }
        public Fp026PushInforMode Fp026PushInfor { get; set; }
        public ReplySkpKpReslutWarper ReplySkpKpReslut { get; set; }
        public Ifpkj Fpkj { get; set; }
        public FPKJReply FpkjReply { get; set; }
    }
}
