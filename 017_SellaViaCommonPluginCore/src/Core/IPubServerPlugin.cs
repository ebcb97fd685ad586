/*
 * Extends the client plugin contract with Start, Stop and an exit check.
 */
namespace SellaVia.CommonPluginCore.Core
{
    /// <summary>
    /// 发布服务插件：注册后由宿主 Start
    /// </summary>
    public interface IPubServerPlugin : ISubClientPlugin
    {
        void Start();

        void Stop();

        bool IsExit();
    }
}
