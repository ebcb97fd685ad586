/*
 * Stacks navigation rows by hand: each group header is placed at a running y offset, followed by
 * one row per settings control, and y grows by each row's height. Clicks are forwarded through
 * SelectGroupHandler and SelectItemHandler; subscribers can read the group from the sender's Tag.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SellaVia.GDISkin.Controls.NavigationControl;

namespace SellaVia.CommonApp.CommonApp
{
    /// <summary>
    /// 设置中心左侧导航：每个分组一个 ToolboxGroup，其设置控件各一个 ToolboxItem（Showtext=控件 Name，Tag=分组）
    /// </summary>
    public class SetingToolBoxControl : Panel
    {
        public event EventHandler SelectGroupHandler;
        public event EventHandler SelectItemHandler;

        public SetingToolBoxControl(List<UserSetGroupMode> userSetGroups)
        {
            Dock = DockStyle.Fill;
            AutoScroll = true;
            int y = 0;
            foreach (UserSetGroupMode group in userSetGroups)
            {
                var toolboxGroup = new ToolboxGroup(group.GroupName) { Top = y, Tag = group };
                toolboxGroup.Click += (s, e) => SelectGroupHandler?.Invoke(s, e);
                Controls.Add(toolboxGroup);
                y += toolboxGroup.Height;
                foreach (ISetGroup setGroup in group.SetGroups)
                {
                    // Each ISetGroup must be a Control, or this cast throws; the row text is the
                    // control's Name.
                    var item = new ToolboxItem(((Control)setGroup).Name) { Top = y, Tag = group };
                    item.Click += (s, e) =>
                    {
                        // Marks the row selected before raising the event, and passes the row
                        // itself as sender rather than the original sender.
                        item.IsSelect = true;
                        SelectItemHandler?.Invoke(item, e);
                    };
                    Controls.Add(item);
                    y += item.Height;
                }
            }
        }
    }
}
