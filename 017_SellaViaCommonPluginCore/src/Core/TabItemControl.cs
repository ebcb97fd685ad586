using SellaVia.GDISkin.Controls;

namespace SellaVia.CommonPluginCore.Core
{
    /// <summary>
    /// 页签插件显示控件的基类
    /// </summary>
    public class TabItemControl : WaitingControl
    {
    }
}
