/*
 * Asks for a work number, showing the stored one from the host's system configuration unless it is
 * the default "0000". On confirm, blank input is stored as "0000" and any other input is trimmed
 * and passed through StringHelper.ToDBC. The configuration file is then saved and the form closes.
 */
using SellaVia.Cszs.Business.LauncherForm;
using SellaVia.Cszs.Launcher.CommControl;
using SellaVia.Cszs.Launcher.UserConfig.ChildControl.KpSeting;
using SellaVia.Cszs.Mode.Config;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.Cszs.SdkCore.PubSubEvent;
using SellaVia.GDISkin.Enum;
using SellaVia.GDISkin.Forms.GdiForm;
using SellaVia.GDISkin.Helper;
using SellaVia.Cszs.Mode.UserConfig;
using System;
using System.Windows.Forms;
using SellaVia.Common.Util.Helpers;
using SellaVia.Cszs.Business.UserConfig;

namespace SellaVia.Cszs.Launcher.UserConfig
{
    public class ImputServerWorkNumForm: BaseForm
    {
        private Label label1;
        private Label label2;
        private Button SysnBtn;
        private SellaVia.GDISkin.Controls.TextBoxControl.WaterMarkTextBox ServerWorkNumTb;
        private Label label3;

        SystemConfigMode _systemConfig = null;

        private System.ComponentModel.IContainer components = null;
         
         public ImputServerWorkNumForm()
        {
            InitializeComponent();
            // Edits are made on the object the host singleton returns, and that object is
            // persisted by SaveFile in SysnBtn_Click.
            _systemConfig= StartFormPluginHost.GetSingleton().SystemConfig;

            // The default is left out of the box so the "默认：0000" watermark shows instead.
            if (_systemConfig.ServerWorkNum == "0000")
            {
                
            }
            else
            {
                ServerWorkNumTb.Text = _systemConfig.ServerWorkNum;
            }
            SetLocationCenter();
        }

         private void SysnBtn_Click(object sender, EventArgs e)
         {
             // Whitespace-only input such as "   " trims to empty and becomes "0000", so this form
             // never stores an empty number.
             if (string.IsNullOrEmpty(ServerWorkNumTb.Text.Trim()))
             {
                 _systemConfig.ServerWorkNum = "0000";
             }
             else
             {
                 _systemConfig.ServerWorkNum = StringHelper.ToDBC(ServerWorkNumTb.Text.Trim());
             }
             // Saving comes before Close; if SaveFile throws, Close is never reached and the form
             // stays open.
             _systemConfig.SaveFile();
             this.Close();

         }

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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.SysnBtn = new System.Windows.Forms.Button();
            this.ServerWorkNumTb = new SellaVia.GDISkin.Controls.TextBoxControl.WaterMarkTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.PuginPanle.SuspendLayout();
            this.topFormPanle.SuspendLayout();
            this.leftToolPanle.SuspendLayout();
            this.BackgroundPanle.SuspendLayout();
            this.SuspendLayout();
            // 
            // PuginPanle
            // 
            this.PuginPanle.Controls.Add(this.label3);
            this.PuginPanle.Controls.Add(this.ServerWorkNumTb);
            this.PuginPanle.Controls.Add(this.SysnBtn);
            this.PuginPanle.Controls.Add(this.label2);
            this.PuginPanle.Size = new System.Drawing.Size(467, 115);
            // 
            // toolPanle
            // 
            this.toolPanle.Location = new System.Drawing.Point(593, 0);
            this.toolPanle.Size = new System.Drawing.Size(0, 46);
            // 
            // topFormPanle
            // 
            this.topFormPanle.Size = new System.Drawing.Size(467, 46);
            // 
            // rightToolPanle
            // 
            this.rightToolPanle.Location = new System.Drawing.Point(446, 0);
            this.rightToolPanle.Size = new System.Drawing.Size(21, 46);
            // 
            // leftToolPanle
            // 
            this.leftToolPanle.Controls.Add(this.label1);
            this.leftToolPanle.Size = new System.Drawing.Size(593, 46);
            // 
            // BackgroundPanle
            // 
            this.BackgroundPanle.Size = new System.Drawing.Size(469, 163);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(21, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(304, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "财税助手初始化-欢迎您安装百旺财税助手";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(22, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(395, 24);
            this.label2.TabIndex = 16;
            this.label2.Text = "   为了给您提供更贴心的服务，请您填写为您安装财税助手工程师的工号\r\n如果不知道，请直接点“确定按钮”，使用默认工号：0000\r\n";
            // 
            // SysnBtn
            // 
            this.SysnBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(156)))), ((int)(((byte)(255)))));
            this.SysnBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.SysnBtn.Font = new System.Drawing.Font("宋体", 9F);
            this.SysnBtn.ForeColor = System.Drawing.Color.White;
            this.SysnBtn.Location = new System.Drawing.Point(251, 62);
            this.SysnBtn.Name = "SysnBtn";
            this.SysnBtn.Size = new System.Drawing.Size(74, 24);
            this.SysnBtn.TabIndex = 18;
            this.SysnBtn.Text = "确定";
            this.SysnBtn.UseVisualStyleBackColor = false;
            this.SysnBtn.Click += new System.EventHandler(this.SysnBtn_Click);
            // 
            // ServerWorkNumTb
            // 
            this.ServerWorkNumTb.Location = new System.Drawing.Point(24, 65);
            this.ServerWorkNumTb.Name = "ServerWorkNumTb";
            this.ServerWorkNumTb.Size = new System.Drawing.Size(201, 21);
            this.ServerWorkNumTb.TabIndex = 19;
            this.ServerWorkNumTb.WaterMark = "默认：0000";
            this.ServerWorkNumTb.WaterMarkActiveForeColor = System.Drawing.Color.Gray;
            this.ServerWorkNumTb.WaterMarkFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ServerWorkNumTb.WaterMarkForeColor = System.Drawing.Color.LightGray;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(3, 95);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(437, 12);
            this.label3.TabIndex = 20;
            this.label3.Text = "提示：请将财税助手安装目录加入到杀毒软件，安全卫士，电脑管家信任目录！！";
            // 
            // ImputServerWorkNumForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(469, 163);
            this.CloseBox = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImputServerWorkNumForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "初始化";
            this.PuginPanle.ResumeLayout(false);
            this.PuginPanle.PerformLayout();
            this.topFormPanle.ResumeLayout(false);
            this.leftToolPanle.ResumeLayout(false);
            this.leftToolPanle.PerformLayout();
            this.BackgroundPanle.ResumeLayout(false);
            this.ResumeLayout(false);
        }
      }
}
