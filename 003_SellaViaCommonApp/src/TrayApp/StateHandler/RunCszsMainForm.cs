/*
 * Sends message 1 to the tray form unless the saved updater state is at step 70 or 80; a null
 * state still sends it.
 */
using SellaVia.Common.UpdateCore.CoreUpdateMode;
using SellaVia.Common.UpdateCore.Core;
using SellaVia.CommonApp.TrayApp.UI;

namespace SellaVia.CommonApp.TrayApp.StateHandler
{
    /// <summary>
    /// 运行主程序窗体
    /// </summary>
    public class RunCszsMainForm
    {
        public static void RunMainFom() {
            UpdateDoStateMode updateDoStateMode = UpdateDoStateMode.LoadState(UpdateParamConfig.UpdaterStateFilePath);
            if (updateDoStateMode != null && (updateDoStateMode.BaseStateStep.StateStepId == 70 || updateDoStateMode.BaseStateStep.StateStepId == 80))
            {
                return;
            }
            BaseTrayForm.SendMessage(1, true);
        }
    }
}
