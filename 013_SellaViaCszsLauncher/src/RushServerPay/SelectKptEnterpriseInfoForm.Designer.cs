namespace SellaVia.Cszs.Launcher.RushServerPay
{
    partial class SelectKptEnterpriseInfoForm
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
            this.ActionPanle = new System.Windows.Forms.Panel();
            this.cancleBtn = new SellaVia.GDISkin.Controls.ButtonControl.ColorBtn();
            this.GetQrBtn = new SellaVia.GDISkin.Controls.ButtonControl.ColorBtn();
            this.label6 = new System.Windows.Forms.Label();
            this.dataGridView = new SellaVia.GDISkin.Controls.DataGrid.DataGridViewEx();
            this.QueryPanle = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.registerBtn = new System.Windows.Forms.Button();
            this.tipLab = new System.Windows.Forms.Label();
            this.PuginPanle.SuspendLayout();
            this.topFormPanle.SuspendLayout();
            this.leftToolPanle.SuspendLayout();
            this.BackgroundPanle.SuspendLayout();
            this.ActionPanle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.QueryPanle.SuspendLayout();
            this.SuspendLayout();
            // 
            // PuginPanle
            // 
            this.PuginPanle.Controls.Add(this.dataGridView);
            this.PuginPanle.Controls.Add(this.QueryPanle);
            this.PuginPanle.Controls.Add(this.ActionPanle);
            this.PuginPanle.Size = new System.Drawing.Size(698, 454);
            // 
            // toolPanle
            // 
            this.toolPanle.Location = new System.Drawing.Point(560, 0);
            this.toolPanle.Size = new System.Drawing.Size(23, 46);
            // 
            // topFormPanle
            // 
            this.topFormPanle.Size = new System.Drawing.Size(698, 46);
            // 
            // rightToolPanle
            // 
            this.rightToolPanle.Location = new System.Drawing.Point(583, 0);
            // 
            // leftToolPanle
            // 
            this.leftToolPanle.Controls.Add(this.label6);
            this.leftToolPanle.Size = new System.Drawing.Size(560, 46);
            // 
            // BackgroundPanle
            // 
            this.BackgroundPanle.Size = new System.Drawing.Size(698, 500);
            // 
            // ActionPanle
            // 
            this.ActionPanle.Controls.Add(this.tipLab);
            this.ActionPanle.Controls.Add(this.cancleBtn);
            this.ActionPanle.Controls.Add(this.GetQrBtn);
            this.ActionPanle.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ActionPanle.Location = new System.Drawing.Point(0, 387);
            this.ActionPanle.Name = "ActionPanle";
            this.ActionPanle.Size = new System.Drawing.Size(696, 65);
            this.ActionPanle.TabIndex = 21;
            // 
            // cancleBtn
            // 
            this.cancleBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(156)))), ((int)(((byte)(255)))));
            this.cancleBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cancleBtn.ForeColor = System.Drawing.Color.White;
            this.cancleBtn.Location = new System.Drawing.Point(563, 21);
            this.cancleBtn.Name = "cancleBtn";
            this.cancleBtn.Size = new System.Drawing.Size(112, 33);
            this.cancleBtn.TabIndex = 3;
            this.cancleBtn.Text = "取消";
            this.cancleBtn.UseVisualStyleBackColor = false;
            this.cancleBtn.Click += new System.EventHandler(this.cancleBtn_Click);
            // 
            // GetQrBtn
            // 
            this.GetQrBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(156)))), ((int)(((byte)(255)))));
            this.GetQrBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.GetQrBtn.ForeColor = System.Drawing.Color.White;
            this.GetQrBtn.Location = new System.Drawing.Point(417, 21);
            this.GetQrBtn.Name = "GetQrBtn";
            this.GetQrBtn.Size = new System.Drawing.Size(109, 33);
            this.GetQrBtn.TabIndex = 2;
            this.GetQrBtn.Text = "确定";
            this.GetQrBtn.UseVisualStyleBackColor = false;
            this.GetQrBtn.Click += new System.EventHandler(this.GetQrBtn_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(12, 9);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(123, 19);
            this.label6.TabIndex = 1;
            this.label6.Text = "选择发票抬头";
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(245)))), ((int)(((byte)(255)))));
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView.Location = new System.Drawing.Point(0, 49);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowTemplate.Height = 23;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.Size = new System.Drawing.Size(696, 338);
            this.dataGridView.TabIndex = 22;
            this.dataGridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellClick);
            this.dataGridView.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseDown);
            // 
            // QueryPanle
            // 
            this.QueryPanle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(245)))), ((int)(((byte)(255)))));
            this.QueryPanle.Controls.Add(this.label1);
            this.QueryPanle.Controls.Add(this.registerBtn);
            this.QueryPanle.Dock = System.Windows.Forms.DockStyle.Top;
            this.QueryPanle.Location = new System.Drawing.Point(0, 0);
            this.QueryPanle.Name = "QueryPanle";
            this.QueryPanle.Size = new System.Drawing.Size(696, 49);
            this.QueryPanle.TabIndex = 23;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(389, 12);
            this.label1.TabIndex = 23;
            this.label1.Text = "提示：您可以维护好您的开票抬头信息，通过选择完成修改开票抬头信息";
            // 
            // registerBtn
            // 
            this.registerBtn.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.registerBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(156)))), ((int)(((byte)(255)))));
            this.registerBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.registerBtn.Font = new System.Drawing.Font("宋体", 9F);
            this.registerBtn.ForeColor = System.Drawing.Color.White;
            this.registerBtn.Location = new System.Drawing.Point(582, 12);
            this.registerBtn.Name = "registerBtn";
            this.registerBtn.Size = new System.Drawing.Size(94, 32);
            this.registerBtn.TabIndex = 21;
            this.registerBtn.Text = "新增";
            this.registerBtn.UseVisualStyleBackColor = false;
            this.registerBtn.Click += new System.EventHandler(this.registerBtn_Click);
            // 
            // tipLab
            // 
            this.tipLab.AutoSize = true;
            this.tipLab.Font = new System.Drawing.Font("宋体", 12F);
            this.tipLab.ForeColor = System.Drawing.Color.Red;
            this.tipLab.Location = new System.Drawing.Point(14, 38);
            this.tipLab.Name = "tipLab";
            this.tipLab.Size = new System.Drawing.Size(360, 16);
            this.tipLab.TabIndex = 11;
            this.tipLab.Text = "提示：请反复确认开票抬头信息，确保证确无误！";
            // 
            // SelectKptEnterpriseInfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(698, 500);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectKptEnterpriseInfoForm";
            this.Text = "SureKpFpForm";
            this.PuginPanle.ResumeLayout(false);
            this.topFormPanle.ResumeLayout(false);
            this.leftToolPanle.ResumeLayout(false);
            this.leftToolPanle.PerformLayout();
            this.BackgroundPanle.ResumeLayout(false);
            this.ActionPanle.ResumeLayout(false);
            this.ActionPanle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.QueryPanle.ResumeLayout(false);
            this.QueryPanle.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel ActionPanle;
        private SellaVia.GDISkin.Controls.ButtonControl.ColorBtn cancleBtn;
        private SellaVia.GDISkin.Controls.ButtonControl.ColorBtn GetQrBtn;
        private System.Windows.Forms.Label label6;
        private SellaVia.GDISkin.Controls.DataGrid.DataGridViewEx dataGridView;
        private System.Windows.Forms.Panel QueryPanle;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button registerBtn;
        private System.Windows.Forms.Label tipLab;
    }
}
