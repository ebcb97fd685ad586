namespace SellaVia.Cszs.Launcher.HomePage.ChildControl
{
    partial class AnnouncementControl
    {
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
            this.messageListBox = new SellaVia.GDISkin.Controls.ListBoxControl.MessageListBox();
            this.buttonPanle = new System.Windows.Forms.Panel();
            this.botPanle = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.moreBtn = new System.Windows.Forms.LinkLabel();
            this.ContentPanle.SuspendLayout();
            this.buttonPanle.SuspendLayout();
            this.botPanle.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContentPanle
            // 
            this.ContentPanle.Controls.Add(this.messageListBox);
            this.ContentPanle.Controls.Add(this.buttonPanle);
            this.ContentPanle.Size = new System.Drawing.Size(512, 468);
            // 
            // messageListBox
            // 
            this.messageListBox.AutoScroll = true;
            this.messageListBox.AutoScrollMinSize = new System.Drawing.Size(482, 0);
            this.messageListBox.BackColor = System.Drawing.Color.White;
            this.messageListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.messageListBox.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.messageListBox.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.messageListBox.Location = new System.Drawing.Point(0, 0);
            this.messageListBox.Name = "messageListBox";
            this.messageListBox.SelectedIndex = -1;
            this.messageListBox.SelectedItem = null;
            this.messageListBox.Size = new System.Drawing.Size(512, 437);
            this.messageListBox.TabIndex = 1;
            this.messageListBox.SelectedIndexChanged += new SellaVia.GDISkin.Controls.ListBoxControl.ResizableListBox.SelectedIndexHandler(this.MessageListBox_SelectedIndexChanged);
            this.messageListBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.messageListBox_MouseDown);
            // 
            // buttonPanle
            // 
            this.buttonPanle.Controls.Add(this.botPanle);
            this.buttonPanle.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonPanle.Location = new System.Drawing.Point(0, 437);
            this.buttonPanle.Name = "buttonPanle";
            this.buttonPanle.Size = new System.Drawing.Size(512, 31);
            this.buttonPanle.TabIndex = 2;
            // 
            // botPanle
            // 
            this.botPanle.BackColor = System.Drawing.Color.White;
            this.botPanle.Controls.Add(this.panel4);
            this.botPanle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.botPanle.Location = new System.Drawing.Point(0, 0);
            this.botPanle.Name = "botPanle";
            this.botPanle.Size = new System.Drawing.Size(512, 31);
            this.botPanle.TabIndex = 1;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.moreBtn);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel4.Location = new System.Drawing.Point(444, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(68, 31);
            this.panel4.TabIndex = 0;
            // 
            // moreBtn
            // 
            this.moreBtn.AutoSize = true;
            this.moreBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.moreBtn.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.moreBtn.LinkColor = System.Drawing.Color.FromArgb(0, 108, 208);
            this.moreBtn.Location = new System.Drawing.Point(25, 7);
            this.moreBtn.Name = "moreBtn";
            this.moreBtn.Size = new System.Drawing.Size(29, 12);
            this.moreBtn.TabIndex = 1;
            this.moreBtn.TabStop = true;
            this.moreBtn.Text = "更多";
            this.moreBtn.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // AnnouncementControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "AnnouncementControl";
            this.Size = new System.Drawing.Size(512, 502);
            this.ContentPanle.ResumeLayout(false);
            this.buttonPanle.ResumeLayout(false);
            this.botPanle.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.ResumeLayout(false);
        }

        private SellaVia.GDISkin.Controls.ListBoxControl.MessageListBox messageListBox;
        private System.Windows.Forms.Panel buttonPanle;
        private System.Windows.Forms.Panel botPanle;
        private System.Windows.Forms.LinkLabel moreBtn;
        private System.Windows.Forms.Panel panel4;
    }
}
