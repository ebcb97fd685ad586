namespace SellaVia.CommonPluginCore.Core
{
    /// <summary>
    /// 页签按钮插件（TablePlugin）
    /// </summary>
    public interface ITableButtonPlugin : IPlugin
    {
    }
}
