/*
 * Event data carrying one flag, set through the constructor and false by default, telling whether
 * the main application may be shown.
 */
using System;

namespace SellaVia.CommonApp.TrayApp
{
    /// <summary>
    /// 安装完成后 判断是否可以显示主应用程序
    /// </summary>
    public class SetUpFinish : EventArgs
    {
        public SetUpFinish(bool isCanShowMainApp = false)
        {
            IsCanShowMainApp = isCanShowMainApp;
        }
        public Boolean IsCanShowMainApp = false;
    }
}
