using System.Collections.Generic;

namespace SellaVia.CommonApp.CommonApp
{
    /// <summary>
    /// 一个分组
    /// </summary>
    public class UserSetGroupMode
    {
        /// <summary>
        /// SetGroups starts empty rather than null, so callers can add to it at once.
        /// </summary>
        public UserSetGroupMode()
        {
            SetGroups = new List<ISetGroup>();
        }

        public string GroupName { get; set; }

        public List<ISetGroup> SetGroups { get; set; }
    }

    /// <summary>
    /// Contract for one settings group; CheckSaveConfig reports a problem through error and returns
    /// a pass/fail result.
    /// </summary>
    public interface ISetGroup
    {
        SetGroup SetGrouper { get; }
        /// <summary>
        /// 保存时检查
        /// </summary>
        /// <param name="error"></param>
        /// <returns></returns>
        bool CheckSaveConfig(ref string error);

        /// <summary>
        /// 加载设置前
        /// </summary>
        void LoadConfig();

        /// <summary>
        /// 设置取消选择时
        /// </summary>
        void CloseGroup();

        /// <summary>
        /// 保存设置前
        /// </summary>
        void SaveConfig();

        void LoadKpSetRollBuck();
    }
}
