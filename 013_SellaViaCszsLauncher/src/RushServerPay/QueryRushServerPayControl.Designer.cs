namespace SellaVia.Cszs.Launcher.RushServerPay
{
    partial class QueryRushServerPayControl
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QueryRushServerPayControl));
            this.queryResultPanle = new System.Windows.Forms.Panel();
            this.queryResultLab = new System.Windows.Forms.Label();
            this.silpLab = new System.Windows.Forms.Label();
            this.actionPanle = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.CxBtn = new System.Windows.Forms.Button();
            this.FhzyBtn = new System.Windows.Forms.Button();
            this.dataGridView = new SellaVia.GDISkin.Controls.DataGrid.DataGridViewEx();
            this.queryResultPanle.SuspendLayout();
            this.actionPanle.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // queryResultPanle
            // 
            this.queryResultPanle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(245)))), ((int)(((byte)(255)))));
            this.queryResultPanle.Controls.Add(this.queryResultLab);
            this.queryResultPanle.Dock = System.Windows.Forms.DockStyle.Top;
            this.queryResultPanle.Location = new System.Drawing.Point(0, 85);
            this.queryResultPanle.Name = "queryResultPanle";
            this.queryResultPanle.Size = new System.Drawing.Size(915, 46);
            this.queryResultPanle.TabIndex = 7;
            // 
            // queryResultLab
            // 
            this.queryResultLab.AutoSize = true;
            this.queryResultLab.Location = new System.Drawing.Point(18, 16);
            this.queryResultLab.Name = "queryResultLab";
            this.queryResultLab.Size = new System.Drawing.Size(53, 12);
            this.queryResultLab.TabIndex = 2;
            this.queryResultLab.Text = "查询结果";
            // 
            // silpLab
            // 
            this.silpLab.AutoSize = true;
            this.silpLab.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(245)))), ((int)(((byte)(255)))));
            this.silpLab.Dock = System.Windows.Forms.DockStyle.Top;
            this.silpLab.Location = new System.Drawing.Point(0, 73);
            this.silpLab.Name = "silpLab";
            this.silpLab.Size = new System.Drawing.Size(1895, 12);
            this.silpLab.TabIndex = 6;
            this.silpLab.Text = resources.GetString("silpLab.Text");
            // 
            // actionPanle
            // 
            this.actionPanle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(245)))), ((int)(((byte)(255)))));
            this.actionPanle.Controls.Add(this.panel4);
            this.actionPanle.Dock = System.Windows.Forms.DockStyle.Top;
            this.actionPanle.Location = new System.Drawing.Point(0, 0);
            this.actionPanle.Name = "actionPanle";
            this.actionPanle.Size = new System.Drawing.Size(915, 73);
            this.actionPanle.TabIndex = 5;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.CxBtn);
            this.panel4.Controls.Add(this.FhzyBtn);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel4.Location = new System.Drawing.Point(747, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(168, 73);
            this.panel4.TabIndex = 22;
            // 
            // CxBtn
            // 
            this.CxBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.CxBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(156)))), ((int)(((byte)(255)))));
            this.CxBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CxBtn.Font = new System.Drawing.Font("宋体", 9F);
            this.CxBtn.ForeColor = System.Drawing.Color.White;
            this.CxBtn.Location = new System.Drawing.Point(5, 3);
            this.CxBtn.Name = "CxBtn";
            this.CxBtn.Size = new System.Drawing.Size(77, 63);
            this.CxBtn.TabIndex = 34;
            this.CxBtn.Text = "查询";
            this.CxBtn.UseVisualStyleBackColor = false;
            this.CxBtn.Click += new System.EventHandler(this.queryBtn_Click);
            // 
            // FhzyBtn
            // 
            this.FhzyBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.FhzyBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(156)))), ((int)(((byte)(255)))));
            this.FhzyBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.FhzyBtn.Font = new System.Drawing.Font("宋体", 9F);
            this.FhzyBtn.ForeColor = System.Drawing.Color.White;
            this.FhzyBtn.Location = new System.Drawing.Point(88, 3);
            this.FhzyBtn.Name = "FhzyBtn";
            this.FhzyBtn.Size = new System.Drawing.Size(77, 63);
            this.FhzyBtn.TabIndex = 33;
            this.FhzyBtn.Text = "返回主页";
            this.FhzyBtn.UseVisualStyleBackColor = false;
            this.FhzyBtn.Click += new System.EventHandler(this.ReturnMainPageBtn_Click);
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(245)))), ((int)(((byte)(255)))));
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView.Location = new System.Drawing.Point(0, 131);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowTemplate.Height = 23;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.Size = new System.Drawing.Size(915, 375);
            this.dataGridView.TabIndex = 8;
            this.dataGridView.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseDown);
            this.dataGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridView_MouseDown);
            // 
            // QueryRushServerPayControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.queryResultPanle);
            this.Controls.Add(this.silpLab);
            this.Controls.Add(this.actionPanle);
            this.Name = "QueryRushServerPayControl";
            this.Size = new System.Drawing.Size(915, 506);
            this.queryResultPanle.ResumeLayout(false);
            this.queryResultPanle.PerformLayout();
            this.actionPanle.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel queryResultPanle;
        private System.Windows.Forms.Label queryResultLab;
        private System.Windows.Forms.Label silpLab;
        private System.Windows.Forms.Panel actionPanle;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Button CxBtn;
        private System.Windows.Forms.Button FhzyBtn;
        private SellaVia.GDISkin.Controls.DataGrid.DataGridViewEx dataGridView;
    }
}
