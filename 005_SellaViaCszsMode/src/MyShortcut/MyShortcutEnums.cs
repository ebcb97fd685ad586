using System.Linq.Expressions;
using Newtonsoft.Json;
using SellaVia.Common.Util.Helpers;
using SellaVia.Common.Util;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using SellaVia.Cszs.Mode.Config;

namespace SellaVia.Cszs.Mode.MyShortcut
{
    /// <summary>
    /// Download source of an app.
    /// </summary>
    public enum DownType
    {
        Url=0,
        Ftp=1
    }
    public enum AppSetUpType
    {
        Default = 0,
        BatScript = 1,
        Other = 2
    }

    /// <summary>
    /// 快捷指向文件的变量保存方式
    /// </summary>
    public enum AppDirType
    {
        /// <summary>
        /// 用户设置的值
        /// </summary>
        UserSeting=0,
        /// <summary>
        /// 相对路径
        /// </summary>
        RelativePaths =1,
        FullPath = UserSeting, appDirTypeCustom = UserSeting, RelativePath = RelativePaths, appDirTypeFixed = RelativePaths
    }

    /// <summary>
    /// 税收应用的类型
    /// </summary>
    public enum AppTaxType
    {
        /// <summary>
        /// All is -1, so it never equals one of the real types 1 to 3.
        /// </summary>
        All=-1,
        /// <summary>
        /// 开票操作
        /// </summary>
        TaxType=1,
        /// <summary>
        /// 纳税辅助
        /// </summary>
        TaxAssistantType=2,
        /// <summary>
        /// 其他快捷方式
        /// </summary>
        OtherShortCut=3,
        // 财税助手 (home page) shows every type.
        CSZS = All,
        Taxs = TaxType, TaxAssistant = TaxAssistantType, Other = OtherShortCut, 专项应用 = TaxAssistantType, 用户自定义 = OtherShortCut
    }

    /// <summary>
    /// Another enum named LoginType also exists in the Config namespace.
    /// </summary>
    public enum LoginType
    {
        /// <summary>
        /// 位置类型
        /// </summary>
        UnKnow = 0,
        /// <summary>
        /// 无
        /// </summary>
        AkeyFormLogin = 1
    }
}
