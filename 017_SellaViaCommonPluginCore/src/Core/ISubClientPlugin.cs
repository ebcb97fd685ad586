/*
 * Re-declares PluginInfo with a setter, which PluginLoader uses to attach metadata, and adds a
 * host reference.
 */
namespace SellaVia.CommonPluginCore.Core
{
    /// <summary>
    /// 订阅客户端插件：只向事件中心注册
    /// </summary>
    public interface ISubClientPlugin : IPlugin
    {
        new PluginInfoAttribute PluginInfo { get; set; }

        AbstractPluginHost PluginHost { get; set; }
    }
}
