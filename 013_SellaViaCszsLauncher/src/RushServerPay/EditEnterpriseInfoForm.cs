/*
 * Adds or edits a billing unit's taxpayer ID and name, checking that the ID does not already
 * appear in the given list. The one-argument constructor means add, with no old ID. The
 * three-argument one prefills the fields and remembers the original ID, so keeping it unchanged is
 * not reported as a duplicate. The form does not change the list; callers read Nsrsbh and Nsrmc
 * after OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SellaVia.Cszs.Mode.UserConfig;
using SellaVia.GDISkin.Forms.CommForm;
using SellaVia.GDISkin.Helper;

namespace SellaVia.Cszs.Launcher.RushServerPay
{
    /// <summary>
    /// 添加或修改开票单位（纳税人识别号与名称），识别号在列表中不能重复
    /// </summary>
    public class EditEnterpriseInfoForm : BaseDialogForm
    {
        private List<EnterpriseMode> _enterprises;
        /// <summary>
        /// The ID the form was opened with; null when adding.
        /// </summary>
        private string _oldNsrsbh;
        private TextBox nsrsbhTb = new TextBox { Location = new Point(120, 20), Width = 260 };
        private TextBox nsrmcTb = new TextBox { Location = new Point(120, 55), Width = 260 };

        public EditEnterpriseInfoForm(List<EnterpriseMode> enterprises) : this(enterprises, null, null)
        {
        }

        public EditEnterpriseInfoForm(List<EnterpriseMode> enterprises, string nsrsbh, string nsrmc)
        {
            _enterprises = enterprises;
            _oldNsrsbh = nsrsbh;
            titleLab.Text = nsrsbh == null ? "添加开票单位" : "修改开票单位";
            Size = new Size(440, 200);
            nsrsbhTb.Text = nsrsbh;
            nsrmcTb.Text = nsrmc;
            Button okBtn = new Button { Text = "确定", Location = new Point(210, 95) };
            Button cancelBtn = new Button { Text = "取消", Location = new Point(300, 95), DialogResult = DialogResult.Cancel };
            okBtn.Click += OkBtn_Click;
            PuginPanle.Controls.AddRange(new Control[] { new Label { Text = "纳税人识别号", AutoSize = true, Location = new Point(20, 23) }, nsrsbhTb,
                new Label { Text = "纳税人名称", AutoSize = true, Location = new Point(20, 58) }, nsrmcTb, okBtn, cancelBtn });
            AcceptButton = okBtn;
            CancelButton = cancelBtn;
            SetLocationCenter();
        }

        public string Nsrsbh
        {
            // Trimmed and upper-cased, so " 91abc " gives "91ABC".
            get { return nsrsbhTb.Text.Trim().ToUpper(); }
        }

        public string Nsrmc
        {
            get { return nsrmcTb.Text.Trim(); }
        }

        private void OkBtn_Click(object sender, EventArgs e)
        {
            if (Nsrsbh == "" || Nsrmc == "")
            {
                NotifacionHelper.SellaViaMessageBox(this, "纳税人识别号和名称不能为空！");
                return;
            }
            // The duplicate check is skipped when the ID equals the original; list entries are
            // compared exactly as stored, case included.
            if (Nsrsbh != _oldNsrsbh && _enterprises.Exists(p => p.Nsrsbh == Nsrsbh))
            {
                NotifacionHelper.SellaViaMessageBox(this, "该纳税人识别号已存在！");
                return;
            }
            // Setting DialogResult closes the form; callers read the values only after OK.
            DialogResult = DialogResult.OK;
        }
    }
}
