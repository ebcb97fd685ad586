/*
 * Checks whether the Spooler process is running and, if it is not, shows a modal WaitTaskForm that
 * offers to start the service, handing the form both the start action and the same running check.
 */
using System;
using SellaVia.GDISkin.Forms.CommForm;
using SellaVia.GDISkin.Forms;
using SellaVia.Common.Util.Helpers;

namespace SellaVia.CommonApp.CommonControl
{
    public class CheckPrintHelper
    {

        public static void GetCheckWaitTaskForm()
        {
            // The check is kept as a delegate so it can run here and also be handed to the dialog
            // as CheckAction.
            Func<bool> checkFortask = () => WindowsServerHelper.ProcessIsRunning("Spooler");

            if (checkFortask())
            {
                return;
            }
            using (WaitTaskForm p = new WaitTaskForm("获取打印机失败,操作系统服务Print Spooler未启动,是否修复？", "确定", "取消"))
            {
                p.FixAction = () =>
                {
                    WindowsServerHelper.StartServer("Spooler");
                };

                p.CheckAction = checkFortask;
                p.ShowDialog();
            }

        }
    }
}
