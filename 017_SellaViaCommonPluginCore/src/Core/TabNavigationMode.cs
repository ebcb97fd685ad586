/*
 * Navigation payload: TablePlugin handlers compare TabName with PluginInfo.Name and pass Param on
 * to the display control.
 */
namespace SellaVia.CommonPluginCore.Core
{
    /// <summary>
    /// 导航到页签模块的参数
    /// </summary>
    public class TabNavigationMode
    {
        public TabNavigationMode(string tabName, object param)
        {
            TabName = tabName;
            Param = param;
        }

        public string TabName { get; set; }

        public object Param { get; set; }
    }
}
