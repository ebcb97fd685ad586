using SellaVia.Common.Util.Mode;
using SellaVia.SkpSdkApi.DzfpPush;
using SellaVia.SkpSdkApi.SkpApi.FpKjMode;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using System;
using System.Collections.Generic;

namespace SellaVia.SkpSdkApi.SkpApi.BaseMode
{
    /// <summary>
    /// 开票软件包含的常量
    /// </summary>
    public static class FpKjConst
    {
        /// <summary>
        /// 查询请求个数
        /// </summary>
        public const int IsqdORlb = 8;

        /// <summary>
        /// 最大请求长度
        /// </summary>
        public const int MaxRequestLenght = 54428800;

        /// <summary>
        /// 根据代码查询发票信息大小
        /// </summary>
        public const int FpxxByCode = 10485760;

        /// <summary>
        /// 时间检查间隔
        /// </summary>
        public const int TimeCheck = 5;

        /// <summary>
        /// 税控服务器返回请求长度
        /// </summary>
        public const int Skpxx = 1296;

        /// <summary>
        /// Same size as Skpxx, 1296.
        /// </summary>
        public const int JKSJCX = 1296;

        /// <summary>
        /// 8192 bytes, 8 KB.
        /// </summary>
        public const int Gpxxcx = 8192;

        /// <summary>
        /// 单个发票批量查询完整请求长度
        /// </summary>
        public const int SingleFpxcRequestLength = 10485760;

        /// <summary>
        /// 单个发票批量开具完整请求长度
        /// </summary>
        public const int SingleFpkjRequestLength = 4194304;

        /// <summary>
        /// 发票上传完整请求长度
        /// </summary>
        public const int FpscRequestLength = 1048576;

        /// <summary>
        /// 发票未上传状态请求长度
        /// </summary>
        public const int FPCXYQSBRequestLength = 1048576;

        /// <summary>
        /// 电子小票打印参数选项
        /// </summary>
        public static List<PrinterParameterMode> ZyfpPrint { get; set; }

        /// <summary>
        /// 专有发票打印委托方法
        /// </summary>
        public static Action<string, string> PrintFp007Ex { get; set; }

        /// <summary>
        /// 允许开票的发票类型
        /// </summary>
        public static List<JKSJCXReply> FplxdmJksjs { get; set; }

        /// <summary>
        /// 获取入参串
        /// </summary>
        /// <returns></returns>
        public static string GetInputXmlDecodeStr()
        {
            // In device (server) mode the request payload sits one level deeper, under an input
            // node; otherwise the body itself is the payload. The string is a pipe-separated path
            // of XML element names.
            if (IsSkpMode)
            {
                return @"business|body|input";
            }
            return @"business|body";
        }

        /// <summary>
        /// 获取出参串
        /// </summary>
        /// <returns></returns>
        public static string GetOutPutXmlDecodeStr()
        {
            // Mirrors GetInputXmlDecodeStr: device mode nests replies under an output node, so
            // both methods must follow the same IsSkpMode value or requests and replies are read
            // at different depths.
            if (!IsSkpMode)
            {
                return @"business|body";
            }
            return @"business|body|output";
        }

        /// <summary>
        /// 版本编码
        /// </summary>
        public static volatile string bmbbbh = @"13.0";

        /// <summary>
        /// 进口校验，数量长度检查
        /// </summary>
        public static volatile int InportExcCheckDj_SpSl_Len = 6;

        /// <summary>
        /// 商品绑定映射关系
        /// </summary>
        public static Dictionary<string, SpbmMode> SpbmDics = new Dictionary<string, SpbmMode>();

        /// <summary>
        /// 商品绑定
        /// </summary>
        public static List<SpbmMode> Spbms = new List<SpbmMode>();

        /// <summary>
        /// 是否是与税控盘(服务器模式)通讯开票
        /// </summary>
        public static bool IsSkpMode = true;

        /// <summary>
        /// 查询发票类型
        /// </summary>
        public static List<ComBoxMode> QueryFplxdms = null;

        /// <summary>
        /// 是否能够处理开票明细
        /// </summary>
        public static volatile bool IsCanHandKp = true;

        /// <summary>
        /// 订阅开票锁
        /// </summary>
        public static readonly object Kp004Locker = new object();

        /// <summary>
        /// 批量开专票锁
        /// </summary>
        public static readonly object Kp007Locker = new object();

        /// <summary>
        /// 订阅开电子发票票锁
        /// </summary>
        public static readonly object Kp025Locker = new object();

        /// <summary>
        /// 开具纸电子发票锁
        /// </summary>
        public static readonly object Kp026Locker = new object();


    }
}
