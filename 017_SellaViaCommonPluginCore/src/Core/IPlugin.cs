/*
 * Base plugin contract giving read access to the plugin's PluginInfoAttribute metadata.
 */
namespace SellaVia.CommonPluginCore.Core
{
    public interface IPlugin
    {
        PluginInfoAttribute PluginInfo { get; }
    }
}
