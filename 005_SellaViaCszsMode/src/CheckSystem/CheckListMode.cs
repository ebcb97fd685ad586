/*
 * Defines the check severity levels and one check item holding a module name, result text and
 * level.
 */
namespace SellaVia.Cszs.Mode.CheckSystem
{
    public enum CheckLevel
    {
        unKnow=0,
        Normal = 1,
        Warn=2,
        Error = 3,
        OK = Normal
    }
    public class CheckListMode
    {
        /// <summary>
        /// Sets Normal because the enum default, unKnow (0), would otherwise mark every new item
        /// unknown; OK has the same value as Normal.
        /// </summary>
        public CheckListMode()
        {
            this.CheckResultLevel = CheckLevel.Normal;
        }
        /// <summary>
        /// 检查模块的名称
        /// </summary>
        public string CheckMoudleName { get; set; }
        /// <summary>
        /// 检查的结果
        /// </summary>
        public string CheckResult { get; set; }
        /// <summary>
        /// 检查的结果的等级
        /// </summary>
        public CheckLevel CheckResultLevel { get; set; }
    }
}
