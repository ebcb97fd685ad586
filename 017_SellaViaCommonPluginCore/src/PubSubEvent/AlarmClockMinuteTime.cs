/*
 * Both members have the value 35, so they compare equal.
 */
namespace SellaVia.CommonPluginCore.PubSubEvent
{
    /// <summary>
    /// 分钟时钟的间隔（分钟）
    /// </summary>
    public enum AlarmClockMinuteTime
    {
        Minute35 = 35,
        Ticket35Minute = 35
    }
}
