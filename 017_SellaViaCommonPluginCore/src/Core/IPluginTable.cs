/*
 * Contracts that a tab plugin's display control implements. TablePlugin calls the enter and leave
 * methods, and calls re-entry only on controls that implement the extended interface.
 */
namespace SellaVia.CommonPluginCore.Core
{
    /// <summary>
    /// 页签插件的显示控件
    /// </summary>
    public interface IPluginTable
    {
        void LeaveTabNavigation();

        void EnterTabNavigation(object obj);
    }

    public interface IPluginTableEx : IPluginTable
    {
        void ReEnterTabNavigation(object obj);
    }

    /// <summary>
    /// 清除界面已加载的数据
    /// </summary>
    public interface IClearLoadData
    {
        void ClearLoadData();
    }
}
