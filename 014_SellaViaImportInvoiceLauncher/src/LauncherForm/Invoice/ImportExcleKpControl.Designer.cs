namespace SellaVia.ImportInvoiceLauncher.LauncherForm.Invoice
{
    partial class ImportExcleKpControl
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.excleDgv = new SellaVia.GDISkin.Controls.DataGrid.DataGridViewEx();
            this.QueryPanle = new System.Windows.Forms.Panel();
            this.tspzComb = new System.Windows.Forms.ComboBox();
            this.tspzLab = new System.Windows.Forms.Label();
            this.fplxdmLab = new System.Windows.Forms.Label();
            this.printBtn = new SellaVia.GDISkin.Controls.ButtonControl.ImageButton();
            this.fpglBtn = new SellaVia.GDISkin.Controls.ButtonControl.ImageButton();
            this.RemoveInpurtDataBtn = new SellaVia.GDISkin.Controls.ButtonControl.ImageButton();
            this.pushbtn = new SellaVia.GDISkin.Controls.ButtonControl.ImageButton();
            this.ReturnHomePageBtn = new SellaVia.GDISkin.Controls.ButtonControl.ImageButton();
            this.startKpBtn = new SellaVia.GDISkin.Controls.ButtonControl.ImageButton();
            this.ImportExcleBtn = new SellaVia.GDISkin.Controls.ButtonControl.ImageButton();
            this.fpDgv = new SellaVia.GDISkin.Controls.DataGrid.DataGridViewEx();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.inpurtPanle = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.hjjeLb = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.jshjLb = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.hjseLb = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.excleDgv)).BeginInit();
            this.QueryPanle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.printBtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpglBtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RemoveInpurtDataBtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pushbtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ReturnHomePageBtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startKpBtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImportExcleBtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpDgv)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.inpurtPanle.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // excleDgv
            // 
            this.excleDgv.AllowUserToAddRows = false;
            this.excleDgv.AllowUserToDeleteRows = false;
            this.excleDgv.BackgroundColor = System.Drawing.Color.White;
            this.excleDgv.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.excleDgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.excleDgv.Dock = System.Windows.Forms.DockStyle.Top;
            this.excleDgv.Location = new System.Drawing.Point(3, 17);
            this.excleDgv.Name = "excleDgv";
            this.excleDgv.RowTemplate.Height = 23;
            this.excleDgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.excleDgv.Size = new System.Drawing.Size(1084, 276);
            this.excleDgv.TabIndex = 8;
            // 
            // QueryPanle
            // 
            this.QueryPanle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.QueryPanle.Controls.Add(this.tspzComb);
            this.QueryPanle.Controls.Add(this.tspzLab);
            this.QueryPanle.Controls.Add(this.fplxdmLab);
            this.QueryPanle.Controls.Add(this.printBtn);
            this.QueryPanle.Controls.Add(this.fpglBtn);
            this.QueryPanle.Controls.Add(this.RemoveInpurtDataBtn);
            this.QueryPanle.Controls.Add(this.pushbtn);
            this.QueryPanle.Controls.Add(this.ReturnHomePageBtn);
            this.QueryPanle.Controls.Add(this.startKpBtn);
            this.QueryPanle.Controls.Add(this.ImportExcleBtn);
            this.QueryPanle.Dock = System.Windows.Forms.DockStyle.Top;
            this.QueryPanle.Location = new System.Drawing.Point(0, 0);
            this.QueryPanle.Name = "QueryPanle";
            this.QueryPanle.Size = new System.Drawing.Size(1090, 99);
            this.QueryPanle.TabIndex = 9;
            // 
            // tspzComb
            // 
            this.tspzComb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tspzComb.Font = new System.Drawing.Font("宋体", 11F);
            this.tspzComb.FormattingEnabled = true;
            this.tspzComb.Items.AddRange(new object[] {
            "全部"});
            this.tspzComb.Location = new System.Drawing.Point(267, 60);
            this.tspzComb.Name = "tspzComb";
            this.tspzComb.Size = new System.Drawing.Size(139, 23);
            this.tspzComb.TabIndex = 57;
            this.tspzComb.Visible = false;
            // 
            // tspzLab
            // 
            this.tspzLab.AutoSize = true;
            this.tspzLab.Font = new System.Drawing.Font("宋体", 11F);
            this.tspzLab.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.tspzLab.Location = new System.Drawing.Point(149, 68);
            this.tspzLab.Name = "tspzLab";
            this.tspzLab.Size = new System.Drawing.Size(112, 15);
            this.tspzLab.TabIndex = 56;
            this.tspzLab.Text = "特殊票种类型：";
            this.tspzLab.Visible = false;
            // 
            // fplxdmLab
            // 
            this.fplxdmLab.AutoSize = true;
            this.fplxdmLab.Font = new System.Drawing.Font("宋体", 11F);
            this.fplxdmLab.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.fplxdmLab.Location = new System.Drawing.Point(3, 68);
            this.fplxdmLab.Name = "fplxdmLab";
            this.fplxdmLab.Size = new System.Drawing.Size(75, 15);
            this.fplxdmLab.TabIndex = 48;
            this.fplxdmLab.Text = "发票类型:";
            // 
            // printBtn
            // 
            this.printBtn.BackColor = System.Drawing.Color.Transparent;
            this.printBtn.DialogResult = System.Windows.Forms.DialogResult.None;
            this.printBtn.DownImage = global::SellaVia.ImportInvoiceLauncher.Properties.Resources.批量打印3;
            this.printBtn.HoverImage = global::SellaVia.ImportInvoiceLauncher.Properties.Resources.批量打印2;
            this.printBtn.Location = new System.Drawing.Point(450, 3);
            this.printBtn.Name = "printBtn";
            this.printBtn.NormalImage = global::SellaVia.ImportInvoiceLauncher.Properties.Resources.批量打印;
            this.printBtn.Size = new System.Drawing.Size(143, 45);
            this.printBtn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.printBtn.TabIndex = 45;
            this.printBtn.TabStop = false;
            this.printBtn.TextColor = System.Drawing.Color.White;
            this.printBtn.ToolTipText = null;
            this.printBtn.Click += new System.EventHandler(this.printBtn_Click);
            // 
            // fpglBtn
            // 
            this.fpglBtn.BackColor = System.Drawing.Color.Transparent;
            this.fpglBtn.DialogResult = System.Windows.Forms.DialogResult.None;
            this.fpglBtn.DownImage = global::SellaVia.ImportInvoiceLauncher.Properties.Resources.下载发票;
            this.fpglBtn.HoverImage = global::SellaVia.ImportInvoiceLauncher.Properties.Resources.下载发票2;
            this.fpglBtn.Location = new System.Drawing.Point(599, 3);
            this.fpglBtn.Name = "fpglBtn";
            this.fpglBtn.NormalImage = global::SellaVia.ImportInvoiceLauncher.Properties.Resources.下载发票3;
            this.fpglBtn.Size = new System.Drawing.Size(143, 45);
            this.fpglBtn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.fpglBtn.TabIndex = 41;
            this.fpglBtn.TabStop = false;
            this.fpglBtn.TextColor = System.Drawing.Color.White;
            this.fpglBtn.ToolTipText = null;
            this.fpglBtn.Visible = false;
            this.fpglBtn.Click += new System.EventHandler(this.fpglBtn_Click);
            // 
            // RemoveInpurtDataBtn
            // 
            this.RemoveInpurtDataBtn.BackColor = System.Drawing.Color.Transparent;
            this.RemoveInpurtDataBtn.DialogResult = System.Windows.Forms.DialogResult.None;
            this.RemoveInpurtDataBtn.DownImage = global::SellaVia.ImportInvoiceLauncher.Properties.Resources.移除待开票数据3;
            this.RemoveInpurtDataBtn.HoverImage = global::SellaVia.ImportInvoiceLauncher.Properties.Resources.移除待开票数据2;
            this.RemoveInpurtDataBtn.Location = new System.Drawing.Point(152, 3);
            this.RemoveInpurtDataBtn.Name = "RemoveInpurtDataBtn";
            this.RemoveInpurtDataBtn.NormalImage = global::SellaVia.ImportInvoiceLauncher.Properties.Resources.移除待开票数据;
            this.RemoveInpurtDataBtn.Size = new System.Drawing.Size(143, 45);
            this.RemoveInpurtDataBtn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.RemoveInpurtDataBtn.TabIndex = 44;
            this.RemoveInpurtDataBtn.TabStop = false;
            this.RemoveInpurtDataBtn.TextColor = System.Drawing.Color.White;
            this.RemoveInpurtDataBtn.ToolTipText = null;
            this.RemoveInpurtDataBtn.Click += new System.EventHandler(this.RemoveInpurtDataBtn_Click);
            // 
            // pushbtn
            // 
            this.pushbtn.BackColor = System.Drawing.Color.Transparent;
            this.pushbtn.DialogResult = System.Windows.Forms.DialogResult.None;
            this.pushbtn.DownImage = global::SellaVia.ImportInvoiceLauncher.Properties.Resources.推送发票3;
            this.pushbtn.HoverImage = global::SellaVia.ImportInvoiceLauncher.Properties.Resources.推送发票2;
            this.pushbtn.Location = new System.Drawing.Point(748, 3);
            this.pushbtn.Name = "pushbtn";
            this.pushbtn.NormalImage = global::SellaVia.ImportInvoiceLauncher.Properties.Resources.推送发票;
            this.pushbtn.Size = new System.Drawing.Size(143, 45);
            this.pushbtn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pushbtn.TabIndex = 43;
            this.pushbtn.TabStop = false;
            this.pushbtn.TextColor = System.Drawing.Color.White;
            this.pushbtn.ToolTipText = null;
            this.pushbtn.Visible = false;
            this.pushbtn.Click += new System.EventHandler(this.Push026Fpbtn_Click);
            // 
            // ReturnHomePageBtn
            // 
            this.ReturnHomePageBtn.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.ReturnHomePageBtn.BackColor = System.Drawing.Color.Transparent;
            this.ReturnHomePageBtn.DialogResult = System.Windows.Forms.DialogResult.None;
            this.ReturnHomePageBtn.DownImage = global::SellaVia.ImportInvoiceLauncher.Properties.Resources.返回首页3;
            this.ReturnHomePageBtn.HoverImage = global::SellaVia.ImportInvoiceLauncher.Properties.Resources.返回首页2;
            this.ReturnHomePageBtn.Location = new System.Drawing.Point(944, 3);
            this.ReturnHomePageBtn.Name = "ReturnHomePageBtn";
            this.ReturnHomePageBtn.NormalImage = global::SellaVia.ImportInvoiceLauncher.Properties.Resources.返回首页;
            this.ReturnHomePageBtn.Size = new System.Drawing.Size(143, 45);
            this.ReturnHomePageBtn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.ReturnHomePageBtn.TabIndex = 42;
            this.ReturnHomePageBtn.TabStop = false;
            this.ReturnHomePageBtn.TextColor = System.Drawing.Color.White;
            this.ReturnHomePageBtn.ToolTipText = null;
            this.ReturnHomePageBtn.Click += new System.EventHandler(this.ReturnHomePageBtn_Click);
            // 
            // startKpBtn
            // 
            this.startKpBtn.BackColor = System.Drawing.Color.Transparent;
            this.startKpBtn.DialogResult = System.Windows.Forms.DialogResult.None;
            this.startKpBtn.DownImage = global::SellaVia.ImportInvoiceLauncher.Properties.Resources.发票开具3;
            this.startKpBtn.HoverImage = global::SellaVia.ImportInvoiceLauncher.Properties.Resources.发票开具2;
            this.startKpBtn.Location = new System.Drawing.Point(301, 3);
            this.startKpBtn.Name = "startKpBtn";
            this.startKpBtn.NormalImage = global::SellaVia.ImportInvoiceLauncher.Properties.Resources.发票开具;
            this.startKpBtn.Size = new System.Drawing.Size(143, 45);
            this.startKpBtn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.startKpBtn.TabIndex = 40;
            this.startKpBtn.TabStop = false;
            this.startKpBtn.TextColor = System.Drawing.Color.White;
            this.startKpBtn.ToolTipText = null;
            this.startKpBtn.Click += new System.EventHandler(this.startKpBtn_Click);
            // 
            // ImportExcleBtn
            // 
            this.ImportExcleBtn.BackColor = System.Drawing.Color.Transparent;
            this.ImportExcleBtn.DialogResult = System.Windows.Forms.DialogResult.None;
            this.ImportExcleBtn.DownImage = global::SellaVia.ImportInvoiceLauncher.Properties.Resources.导入excel3;
            this.ImportExcleBtn.HoverImage = global::SellaVia.ImportInvoiceLauncher.Properties.Resources.导入excel2;
            this.ImportExcleBtn.Location = new System.Drawing.Point(3, 3);
            this.ImportExcleBtn.Name = "ImportExcleBtn";
            this.ImportExcleBtn.NormalImage = global::SellaVia.ImportInvoiceLauncher.Properties.Resources.导入excel;
            this.ImportExcleBtn.Size = new System.Drawing.Size(143, 45);
            this.ImportExcleBtn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.ImportExcleBtn.TabIndex = 39;
            this.ImportExcleBtn.TabStop = false;
            this.ImportExcleBtn.TextColor = System.Drawing.Color.White;
            this.ImportExcleBtn.ToolTipText = null;
            this.ImportExcleBtn.Click += new System.EventHandler(this.ImportExcleBtn_Click);
            // 
            // fpDgv
            // 
            this.fpDgv.AllowUserToAddRows = false;
            this.fpDgv.AllowUserToDeleteRows = false;
            this.fpDgv.BackgroundColor = System.Drawing.Color.White;
            this.fpDgv.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.fpDgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.fpDgv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fpDgv.Location = new System.Drawing.Point(3, 17);
            this.fpDgv.Name = "fpDgv";
            this.fpDgv.RowTemplate.Height = 23;
            this.fpDgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.fpDgv.Size = new System.Drawing.Size(1084, 319);
            this.fpDgv.TabIndex = 10;
            this.fpDgv.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.fpDgv_CellClick);
            this.fpDgv.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.fpDgv_CellValueChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.White;
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Controls.Add(this.excleDgv);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.groupBox1.Location = new System.Drawing.Point(0, 438);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1090, 330);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "导入Excle原始数据";
            // 
            // inpurtPanle
            // 
            this.inpurtPanle.BackColor = System.Drawing.Color.White;
            this.inpurtPanle.Controls.Add(this.fpDgv);
            this.inpurtPanle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.inpurtPanle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.inpurtPanle.Location = new System.Drawing.Point(0, 99);
            this.inpurtPanle.Name = "inpurtPanle";
            this.inpurtPanle.Size = new System.Drawing.Size(1090, 339);
            this.inpurtPanle.TabIndex = 12;
            this.inpurtPanle.TabStop = false;
            this.inpurtPanle.Text = "解析Excle待开发票数据";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.hjjeLb);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.jshjLb);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.hjseLb);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 293);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1084, 34);
            this.panel1.TabIndex = 10;
            // 
            // hjjeLb
            // 
            this.hjjeLb.AutoSize = true;
            this.hjjeLb.Location = new System.Drawing.Point(585, 12);
            this.hjjeLb.Name = "hjjeLb";
            this.hjjeLb.Size = new System.Drawing.Size(29, 12);
            this.hjjeLb.TabIndex = 5;
            this.hjjeLb.Text = "0.00";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(520, 12);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 12);
            this.label4.TabIndex = 4;
            this.label4.Text = "合计金额:";
            // 
            // jshjLb
            // 
            this.jshjLb.AutoSize = true;
            this.jshjLb.Location = new System.Drawing.Point(905, 12);
            this.jshjLb.Name = "jshjLb";
            this.jshjLb.Size = new System.Drawing.Size(29, 12);
            this.jshjLb.TabIndex = 3;
            this.jshjLb.Text = "0.00";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(834, 12);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "价税合计：";
            // 
            // hjseLb
            // 
            this.hjseLb.AutoSize = true;
            this.hjseLb.Location = new System.Drawing.Point(745, 12);
            this.hjseLb.Name = "hjseLb";
            this.hjseLb.Size = new System.Drawing.Size(29, 12);
            this.hjseLb.TabIndex = 1;
            this.hjseLb.Text = "0.00";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(680, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "合计税额:";
            // 
            // ImportExcleKpControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.inpurtPanle);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.QueryPanle);
            this.Name = "ImportExcleKpControl";
            this.Size = new System.Drawing.Size(1090, 768);
            ((System.ComponentModel.ISupportInitialize)(this.excleDgv)).EndInit();
            this.QueryPanle.ResumeLayout(false);
            this.QueryPanle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.printBtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpglBtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RemoveInpurtDataBtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pushbtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ReturnHomePageBtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startKpBtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImportExcleBtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpDgv)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.inpurtPanle.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private GDISkin.Controls.DataGrid.DataGridViewEx excleDgv;
        private System.Windows.Forms.Panel QueryPanle;
        private GDISkin.Controls.ButtonControl.ImageButton ImportExcleBtn;
        private GDISkin.Controls.ButtonControl.ImageButton startKpBtn;
        private GDISkin.Controls.ButtonControl.ImageButton fpglBtn;
        private GDISkin.Controls.ButtonControl.ImageButton ReturnHomePageBtn;
        private GDISkin.Controls.ButtonControl.ImageButton pushbtn;
        private GDISkin.Controls.DataGrid.DataGridViewEx fpDgv;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox inpurtPanle;
        private GDISkin.Controls.ButtonControl.ImageButton RemoveInpurtDataBtn;
        private GDISkin.Controls.ButtonControl.ImageButton printBtn;
        private System.Windows.Forms.Label fplxdmLab;
        private System.Windows.Forms.ComboBox tspzComb;
        private System.Windows.Forms.Label tspzLab;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label hjjeLb;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label jshjLb;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label hjseLb;
        private System.Windows.Forms.Label label1;
    }
}
