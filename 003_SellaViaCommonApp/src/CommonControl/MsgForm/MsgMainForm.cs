/*
 * Hosts a form that is driven by command messages: a startup string or a WM_COPYDATA message is
 * decoded into a FormMsgProtocol and passed to DoCmd, which shows, hides or closes the form.
 * DefWndProc intercepts WM_COPYDATA and hands the raw message to the WindowsMessage handler.
 * DecodeWindowsMessage unpacks such a message and calls DoCmd, so a handler must route the message
 * there for the command to take effect.
 */
using SellaVia.GDISkin.Forms.GdiForm;
using NLog;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SellaVia.Common.Util.Mode;
using SellaVia.Common;
using SellaVia.Common.Util;
using SellaVia.Common.Util.Helpers;
using SellaVia.GDISkin.Helper;

namespace SellaVia.CommonApp.CommonControl.MsgForm
{
    /// <summary>
    /// 接受消息调用winform窗体基类
    /// </summary>
    public class MsgMainForm : BaseForm
    {
        /// <summary>
        /// Win32 WM_COPYDATA message id, fixed by the Windows API.
        /// </summary>
        private const int WM_COPYDATA = 0x004A;

        /// <summary>
        /// 启动参数
        /// </summary>
        public string RunCmd { get; set; }


        /// <summary>
        /// 解码后的参数
        /// </summary>
        public FormMsgProtocol formMsgProtocol = new FormMsgProtocol();

        /// <summary>
        /// 构建-消息调用WINFORM窗体
        /// </summary>
        public MsgMainForm()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// 构建-消息调用WINFORM窗体
        /// </summary>
        public MsgMainForm(string runCmd)
        {
            this.InitializeComponent();
            this.RunCmd = runCmd;





            // A null or empty startup string leaves formMsgProtocol as the default instance
            // created by the field initializer.
            if (!string.IsNullOrEmpty(this.RunCmd))
            {
                this.formMsgProtocol = ProcesFormMsgHelper.DeCodeData(this.RunCmd);
            }
        }


        /// <summary>
        /// 监听信号
        /// </summary>
        /// <param name="m"></param>
        public void DecodeWindowsMessage(Message m)
        {


            try
            {
                FormMsgProtocol p = new FormMsgProtocol();
                Type t = p.GetType();
                // GetLParam marshals the unmanaged block that lParam points to into a
                // FormMsgProtocol, so the type's layout must match what the sender writes. Its
                // Data field is then decoded a second time to get the actual command.
                p = (FormMsgProtocol)m.GetLParam(t);
                p = SellaVia.Common.Util.Helpers.ProcesFormMsgHelper.DeCodeData(p.Data);

                this.DoCmd(p);
            }
            catch (Exception err)
            {
                // Any marshalling, decoding or command failure is only logged as a warning and is
                // not rethrown out of the message handling.
                LogManager.GetCurrentClassLogger().Warn("DecodeWindowsMessage:" + err);
            }

        }

        /// <summary>
        /// Maps the numeric command: 1 shows the main form, 2 starts hidden and 3 closes; any other
        /// value does nothing. Subclasses may override it to add commands.
        /// </summary>
        public virtual void DoCmd(FormMsgProtocol cds)
        {
            int cmdErrDisplay = (int)cds.Cmd;
            if (cmdErrDisplay == 1)
            {
                this.ShowMainform();
            }
            else if (cmdErrDisplay == 3)
            {
                this.Close();





            }
            else if (cmdErrDisplay == 2)
            {
                this.StartHide();

            }
        }

        protected override void DefWndProc(ref Message m)
        {

            switch (m.Msg)
            {
                // WM_COPYDATA is consumed here and does not reach base.DefWndProc, whether or not
                // a handler is attached.
                case WM_COPYDATA:
                    if (this.WindowsMessage != null) this.WindowsMessage(m);
                    return;
            }
            base.DefWndProc(ref m);
        }
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "MsgMainForm";
        }
    }
}
