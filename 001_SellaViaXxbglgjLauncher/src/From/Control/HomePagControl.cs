/*
 * Builds the home page in code: a title label, a hint label and one button at fixed pixel
 * positions, whose click opens InfoManageFrom as a modal dialog over the form that hosts this
 * control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SellaVia.GDISkin.Controls.ButtonControl;

namespace SellaVia.XxbglgjLauncher.From.Control
{
    /// <summary>
    /// Home page of the info-table tool: opens the import/print form for a red-letter info table XML.
    /// </summary>
    public class HomePagControl : UserControl
    {
        public HomePagControl()
        {
            Label title = new Label
            {
                Text = "开具红字增值税专用发票信息表",
                Font = new Font("宋体", 16F),
                AutoSize = true,
                Location = new Point(40, 40)
            };
            Label tip = new Label
            {
                Text = "导入开票软件导出的红字发票信息表XML文件，核对后打印。",
                AutoSize = true,
                Location = new Point(42, 90)
            };
            ColorBtn importBtn = new ColorBtn
            {
                Text = "红字发票信息导入",
                BackColor = Color.FromArgb(50, 156, 255),
                FlatStyle = FlatStyle.Flat,
                ForeColor = Color.White,
                Location = new Point(44, 130),
                Size = new Size(140, 32)
            };
            importBtn.Click += ImportBtn_Click;
            Controls.Add(title);
            Controls.Add(tip);
            Controls.Add(importBtn);
        }

        private void ImportBtn_Click(object sender, EventArgs e)
        {
            // A new FPMode is passed on each click, so every dialog starts from its own model; the
            // using block disposes the form when ShowDialog returns, because a form shown modally
            // is not disposed on close.
            using (InfoManageFrom form = new InfoManageFrom(new FPMode()))
                form.ShowDialog(FindForm());
        }
    }
}
