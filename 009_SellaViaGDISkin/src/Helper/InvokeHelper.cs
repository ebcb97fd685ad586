/*
 * Runs work on a control's UI thread, and shows or hides a form through that path.
 */
using System;
using System.Windows.Forms;

namespace SellaVia.GDISkin.Helper
{
    public static class InvokeHelper
    {
        /// <summary>
        /// 在控件所属的界面线程执行操作
        /// </summary>
        public static void InvokeAction(this Control control, Action action)
        {
            if (control.InvokeRequired)
            {
                // Invoke blocks the calling thread until the action has finished on the UI thread.
                control.Invoke(action);
            }
            else
            {
                action();
            }
        }

        /// <summary>
        /// 显示并激活主窗体
        /// </summary>
        public static void ShowMainform(this Form form)
        {
            InvokeAction(form, () =>
            {
                form.Show();
                // Restores a minimized window, so Activate brings forward a window that can be
                // seen.
                if (form.WindowState == FormWindowState.Minimized) form.WindowState = FormWindowState.Normal;
                form.ShowInTaskbar = true;
                form.Activate();
            });
        }

        /// <summary>
        /// 隐藏主窗体
        /// </summary>
        public static void StartHide(Form form)
        {
            InvokeAction(form, () =>
            {
                var baseForm = form as SellaVia.GDISkin.Forms.GdiForm.BaseForm;
                // The skinned form's own StartHide is used, so a form not yet shown stays hidden
                // after it first appears.
                if (baseForm != null) baseForm.StartHide();
                else form.Hide();
            });
        }
    }
}
