/*
 * Topic names shared by the publisher and subscriber interfaces. The broker matches them by exact
 * string, so changing a value disconnects every pair that uses it.
 */
namespace SellaVia.CommonPluginCore.Event
{
    /// <summary>
    /// 框架自身的事件主题
    /// </summary>
    public abstract class AbstractEventTopics
    {
        /// <summary>
        /// 导航到模块
        /// </summary>
        public const string NavigationToModule = "topic://" + "EventTopics.NavigationToModule";

        /// <summary>
        /// 离开模块
        /// </summary>
        public const string LeavePluginModule = "topic://" + "EventTopics.LeavePluginModule";

        /// <summary>
        /// 再次进入当前模块
        /// </summary>
        public const string ReComeInNavigationToModule = "topic://" + "EventTopics.ReComeInNavigationToModule";

        /// <summary>
        /// 系统退出通知
        /// </summary>
        public const string ApplicationExitNotice = "topic://" + "EventTopics.ApplicationExitNotice";

        /// <summary>
        /// The three tick topics carry an int payload and are subscribed with OnBackground
        /// handlers.
        /// </summary>
        public const string DayTimeTick = "topic://" + "EventTopics.DayTimeTick";

        public const string SecondsTimeTick = "topic://" + "EventTopics.SecondsTimeTick";

        public const string MinuteTimeTick = "topic://" + "EventTopics.MinuteTimeTick";
    }
}
