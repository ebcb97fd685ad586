/*
 * Groups check items under a name, with separate lists of question and warning strings.
 */
using System.Collections.Generic;

namespace SellaVia.Cszs.Mode.CheckSystem
{
    public class CheckGroupMode
    {
        /// <summary>
        /// Stores the caller's list reference, not a copy, so later changes through either
        /// reference show in both; Question and WarnList start empty.
        /// </summary>
        public CheckGroupMode(string groupName, List<CheckListMode> checkListModes)
        {
            this.GroupName = groupName;
            this.CheckListModes = checkListModes;
        }

        /// <summary>
        /// 分组的名称
        /// </summary>
        public string GroupName { get; set; }

        public List<CheckListMode> CheckListModes { get; set; }

        public List<string> Question = new List<string>();

        public List<string> WarnList = new List<string>();
    }
}
