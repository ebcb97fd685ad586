namespace SellaVia.ImportInvoiceLauncher.LauncherForm.SkpReg
{
    partial class SkpManagerForm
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
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.QueryPanle = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.queryBtn = new System.Windows.Forms.Button();
            this.registerBtn = new System.Windows.Forms.Button();
            this.PuginPanle.SuspendLayout();
            this.topFormPanle.SuspendLayout();
            this.leftToolPanle.SuspendLayout();
            this.BackgroundPanle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.QueryPanle.SuspendLayout();
            this.SuspendLayout();
            // 
            // PuginPanle
            // 
            this.PuginPanle.Controls.Add(this.dataGridView);
            this.PuginPanle.Controls.Add(this.QueryPanle);
            this.PuginPanle.Size = new System.Drawing.Size(1010, 576);
            // 
            // toolPanle
            // 
            this.toolPanle.Size = new System.Drawing.Size(408, 46);
            // 
            // topFormPanle
            // 
            this.topFormPanle.Size = new System.Drawing.Size(1010, 46);
            // 
            // rightToolPanle
            // 
            this.rightToolPanle.Location = new System.Drawing.Point(895, 0);
            // 
            // leftToolPanle
            // 
            this.leftToolPanle.Controls.Add(this.titleLab);
            // 
            // BackgroundPanle
            // 
            this.BackgroundPanle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.BackgroundPanle.Size = new System.Drawing.Size(1012, 624);
            // 
            // titleLab
            // 
            this.titleLab.AutoSize = true;
            this.titleLab.Font = new System.Drawing.Font("宋体", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.titleLab.ForeColor = System.Drawing.Color.White;
            this.titleLab.Location = new System.Drawing.Point(12, 9);
            this.titleLab.Name = "titleLab";
            this.titleLab.Size = new System.Drawing.Size(229, 22);
            this.titleLab.TabIndex = 6;
            this.titleLab.Text = "电票小助手-授权管理";
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView.Location = new System.Drawing.Point(0, 49);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowTemplate.Height = 23;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.Size = new System.Drawing.Size(1008, 525);
            this.dataGridView.TabIndex = 10;
            this.dataGridView.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseDown);
            // 
            // QueryPanle
            // 
            this.QueryPanle.BackColor = System.Drawing.Color.FromArgb(241, 245, 255);
            this.QueryPanle.Controls.Add(this.label1);
            this.QueryPanle.Controls.Add(this.queryBtn);
            this.QueryPanle.Controls.Add(this.registerBtn);
            this.QueryPanle.Dock = System.Windows.Forms.DockStyle.Top;
            this.QueryPanle.Location = new System.Drawing.Point(0, 0);
            this.QueryPanle.Name = "QueryPanle";
            this.QueryPanle.Size = new System.Drawing.Size(1008, 49);
            this.QueryPanle.TabIndex = 11;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(161, 12);
            this.label1.TabIndex = 23;
            this.label1.Text = "提示：请插入盘后再进行注册";
            // 
            // queryBtn
            // 
            this.queryBtn.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.queryBtn.BackColor = System.Drawing.Color.FromArgb(50, 156, 255);
            this.queryBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.queryBtn.Font = new System.Drawing.Font("宋体", 9F);
            this.queryBtn.ForeColor = System.Drawing.Color.White;
            this.queryBtn.Location = new System.Drawing.Point(890, 3);
            this.queryBtn.Name = "queryBtn";
            this.queryBtn.Size = new System.Drawing.Size(94, 32);
            this.queryBtn.TabIndex = 22;
            this.queryBtn.Text = "查询";
            this.queryBtn.UseVisualStyleBackColor = false;
            this.queryBtn.Click += new System.EventHandler(this.queryBtn_Click);
            // 
            // registerBtn
            // 
            this.registerBtn.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.registerBtn.BackColor = System.Drawing.Color.FromArgb(50, 156, 255);
            this.registerBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.registerBtn.Font = new System.Drawing.Font("宋体", 9F);
            this.registerBtn.ForeColor = System.Drawing.Color.White;
            this.registerBtn.Location = new System.Drawing.Point(766, 3);
            this.registerBtn.Name = "registerBtn";
            this.registerBtn.Size = new System.Drawing.Size(94, 32);
            this.registerBtn.TabIndex = 21;
            this.registerBtn.Text = "新增";
            this.registerBtn.UseVisualStyleBackColor = false;
            this.registerBtn.Click += new System.EventHandler(this.registerBtn_Click);
            // 
            // SkpManagerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1012, 624);
            this.Name = "SkpManagerForm";
            this.Text = "授权管理-税控盘";
            this.PuginPanle.ResumeLayout(false);
            this.topFormPanle.ResumeLayout(false);
            this.leftToolPanle.ResumeLayout(false);
            this.leftToolPanle.PerformLayout();
            this.BackgroundPanle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.QueryPanle.ResumeLayout(false);
            this.QueryPanle.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label titleLab;
        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.Panel QueryPanle;
        private System.Windows.Forms.Button queryBtn;
        private System.Windows.Forms.Button registerBtn;
        private System.Windows.Forms.Label label1;
    }
}
