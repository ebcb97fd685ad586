/*
 * Event data telling listeners whether the finished setup task allows the window to close.
 */
using System;

namespace SellaVia.CommonApp.UpdateApp
{
    public class IsFinishSetUpTaskEvent : EventArgs
    {
        public bool IsCanClose = false;
        public IsFinishSetUpTaskEvent(bool isCanClose)
        {
            this.IsCanClose = isCanClose;
        }
    }
}
