namespace SellaVia.CommonPluginCore.Core
{
    /// <summary>
    /// 标记：对象向事件中心注册发布/订阅
    /// </summary>
    public interface IRegisterEvent
    {
    }
}
