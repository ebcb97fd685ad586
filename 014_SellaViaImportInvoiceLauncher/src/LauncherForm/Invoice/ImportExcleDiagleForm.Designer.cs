namespace SellaVia.ImportInvoiceLauncher.LauncherForm.Invoice
{
    partial class ImportExcleDiagleForm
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
            this.titleLab = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.colButBrowse = new SellaVia.GDISkin.Controls.ButtonControl.ColorBtn();
            this.colButConfirm = new SellaVia.GDISkin.Controls.ButtonControl.ColorBtn();
            this.colButCancel = new SellaVia.GDISkin.Controls.ButtonControl.ColorBtn();
            this.fplxdmLab = new System.Windows.Forms.Label();
            this.tspzComb = new System.Windows.Forms.ComboBox();
            this.tspzLab = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.PuginPanle.SuspendLayout();
            this.topFormPanle.SuspendLayout();
            this.leftToolPanle.SuspendLayout();
            this.BackgroundPanle.SuspendLayout();
            this.SuspendLayout();
            // 
            // PuginPanle
            // 
            this.PuginPanle.Controls.Add(this.label1);
            this.PuginPanle.Controls.Add(this.tspzComb);
            this.PuginPanle.Controls.Add(this.tspzLab);
            this.PuginPanle.Controls.Add(this.fplxdmLab);
            this.PuginPanle.Controls.Add(this.colButCancel);
            this.PuginPanle.Controls.Add(this.colButConfirm);
            this.PuginPanle.Controls.Add(this.colButBrowse);
            this.PuginPanle.Controls.Add(this.txtName);
            this.PuginPanle.Size = new System.Drawing.Size(739, 184);
            // 
            // toolPanle
            // 
            this.toolPanle.Size = new System.Drawing.Size(137, 46);
            // 
            // topFormPanle
            // 
            this.topFormPanle.Size = new System.Drawing.Size(739, 46);
            // 
            // rightToolPanle
            // 
            this.rightToolPanle.Location = new System.Drawing.Point(624, 0);
            // 
            // leftToolPanle
            // 
            this.leftToolPanle.Controls.Add(this.titleLab);
            // 
            // BackgroundPanle
            // 
            this.BackgroundPanle.Size = new System.Drawing.Size(739, 230);
            // 
            // titleLab
            // 
            this.titleLab.AutoSize = true;
            this.titleLab.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.titleLab.ForeColor = System.Drawing.Color.White;
            this.titleLab.Location = new System.Drawing.Point(12, 11);
            this.titleLab.Name = "titleLab";
            this.titleLab.Size = new System.Drawing.Size(144, 21);
            this.titleLab.TabIndex = 0;
            this.titleLab.Text = "导入Excel批量开票";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(15, 36);
            this.txtName.Name = "txtName";
            this.txtName.ReadOnly = true;
            this.txtName.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtName.Size = new System.Drawing.Size(587, 21);
            this.txtName.TabIndex = 0;
            // 
            // colButBrowse
            // 
            this.colButBrowse.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(156)))), ((int)(((byte)(255)))));
            this.colButBrowse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.colButBrowse.ForeColor = System.Drawing.Color.White;
            this.colButBrowse.Location = new System.Drawing.Point(640, 28);
            this.colButBrowse.Name = "colButBrowse";
            this.colButBrowse.Size = new System.Drawing.Size(75, 35);
            this.colButBrowse.TabIndex = 1;
            this.colButBrowse.Text = "浏览";
            this.colButBrowse.UseVisualStyleBackColor = false;
            this.colButBrowse.Click += new System.EventHandler(this.colButBrowse_Click);
            // 
            // colButConfirm
            // 
            this.colButConfirm.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(156)))), ((int)(((byte)(255)))));
            this.colButConfirm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.colButConfirm.ForeColor = System.Drawing.Color.White;
            this.colButConfirm.Location = new System.Drawing.Point(527, 138);
            this.colButConfirm.Name = "colButConfirm";
            this.colButConfirm.Size = new System.Drawing.Size(75, 35);
            this.colButConfirm.TabIndex = 1;
            this.colButConfirm.Text = "确认导入";
            this.colButConfirm.UseVisualStyleBackColor = false;
            this.colButConfirm.Click += new System.EventHandler(this.colButConfirm_Click);
            // 
            // colButCancel
            // 
            this.colButCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(156)))), ((int)(((byte)(255)))));
            this.colButCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.colButCancel.ForeColor = System.Drawing.Color.White;
            this.colButCancel.Location = new System.Drawing.Point(640, 138);
            this.colButCancel.Name = "colButCancel";
            this.colButCancel.Size = new System.Drawing.Size(75, 35);
            this.colButCancel.TabIndex = 1;
            this.colButCancel.Text = "取消导入";
            this.colButCancel.UseVisualStyleBackColor = false;
            this.colButCancel.Click += new System.EventHandler(this.colButCancel_Click);
            // 
            // fplxdmLab
            // 
            this.fplxdmLab.AutoSize = true;
            this.fplxdmLab.Location = new System.Drawing.Point(13, 119);
            this.fplxdmLab.Name = "fplxdmLab";
            this.fplxdmLab.Size = new System.Drawing.Size(0, 12);
            this.fplxdmLab.TabIndex = 2;
            // 
            // tspzComb
            // 
            this.tspzComb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tspzComb.Font = new System.Drawing.Font("宋体", 11F);
            this.tspzComb.FormattingEnabled = true;
            this.tspzComb.Items.AddRange(new object[] {
            "全部"});
            this.tspzComb.Location = new System.Drawing.Point(129, 73);
            this.tspzComb.Name = "tspzComb";
            this.tspzComb.Size = new System.Drawing.Size(139, 23);
            this.tspzComb.TabIndex = 59;
            // 
            // tspzLab
            // 
            this.tspzLab.AutoSize = true;
            this.tspzLab.Font = new System.Drawing.Font("宋体", 11F);
            this.tspzLab.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.tspzLab.Location = new System.Drawing.Point(11, 81);
            this.tspzLab.Name = "tspzLab";
            this.tspzLab.Size = new System.Drawing.Size(112, 15);
            this.tspzLab.TabIndex = 58;
            this.tspzLab.Text = "特殊票种类型：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 11F);
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(-4, 158);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(362, 15);
            this.label1.TabIndex = 60;
            this.label1.Text = "注意，请务必保证导入Excle“单据号”唯一不重复！";
            // 
            // ImportExcleDiagleForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(739, 230);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportExcleDiagleForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "导入Excel批量开票";
            this.Load += new System.EventHandler(this.ImportExcleDiagleForm_Load);
            this.PuginPanle.ResumeLayout(false);
            this.PuginPanle.PerformLayout();
            this.topFormPanle.ResumeLayout(false);
            this.leftToolPanle.ResumeLayout(false);
            this.leftToolPanle.PerformLayout();
            this.BackgroundPanle.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label titleLab;
        private SellaVia.GDISkin.Controls.ButtonControl.ColorBtn colButCancel;
        private SellaVia.GDISkin.Controls.ButtonControl.ColorBtn colButConfirm;
        private SellaVia.GDISkin.Controls.ButtonControl.ColorBtn colButBrowse;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label fplxdmLab;
        private System.Windows.Forms.ComboBox tspzComb;
        private System.Windows.Forms.Label tspzLab;
        private System.Windows.Forms.Label label1;
    }
}
