namespace SellaVia.ImportInvoiceLauncher.LauncherForm.InvoiceManagement
{
    partial class InvoiceQueryDetailsControl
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
            this.ContentPanle = new System.Windows.Forms.Panel();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtbtn = new SellaVia.GDISkin.Controls.ButtonControl.ImageButton();
            this.ReturnHomePageBtn = new SellaVia.GDISkin.Controls.ButtonControl.ImageButton();
            this.exportBtn = new SellaVia.GDISkin.Controls.ButtonControl.ImageButton();
            this.InvoiceTypeComb = new System.Windows.Forms.ComboBox();
            this.queryBtn = new SellaVia.GDISkin.Controls.ButtonControl.ImageButton();
            this.label1 = new System.Windows.Forms.Label();
            this.bhfpCk = new System.Windows.Forms.CheckBox();
            this.endDateTime = new System.Windows.Forms.DateTimePicker();
            this.startDateTime = new System.Windows.Forms.DateTimePicker();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.invoiceNum = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.ContentPanle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtbtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ReturnHomePageBtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.exportBtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.queryBtn)).BeginInit();
            this.SuspendLayout();
            // 
            // ContentPanle
            // 
            this.ContentPanle.BackColor = System.Drawing.Color.FromArgb(241, 245, 255);
            this.ContentPanle.Controls.Add(this.dataGridView);
            this.ContentPanle.Controls.Add(this.panel1);
            this.ContentPanle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ContentPanle.Location = new System.Drawing.Point(0, 0);
            this.ContentPanle.Name = "ContentPanle";
            this.ContentPanle.Size = new System.Drawing.Size(1034, 585);
            this.ContentPanle.TabIndex = 2;
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.BackgroundColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView.Location = new System.Drawing.Point(0, 105);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowTemplate.Height = 23;
            this.dataGridView.Size = new System.Drawing.Size(1034, 480);
            this.dataGridView.TabIndex = 4;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.panel1.Controls.Add(this.txtbtn);
            this.panel1.Controls.Add(this.ReturnHomePageBtn);
            this.panel1.Controls.Add(this.exportBtn);
            this.panel1.Controls.Add(this.InvoiceTypeComb);
            this.panel1.Controls.Add(this.queryBtn);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.bhfpCk);
            this.panel1.Controls.Add(this.endDateTime);
            this.panel1.Controls.Add(this.startDateTime);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.invoiceNum);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1034, 105);
            this.panel1.TabIndex = 0;
            // 
            // txtbtn
            // 
            this.txtbtn.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtbtn.BackColor = System.Drawing.Color.Transparent;
            this.txtbtn.DialogResult = System.Windows.Forms.DialogResult.None;
            this.txtbtn.DownImage = global::SellaVia.ImportInvoiceLauncher.Properties.Resources.导出txt3;
            this.txtbtn.HoverImage = global::SellaVia.ImportInvoiceLauncher.Properties.Resources.导出txt2;
            this.txtbtn.Location = new System.Drawing.Point(305, 12);
            this.txtbtn.Name = "txtbtn";
            this.txtbtn.NormalImage = global::SellaVia.ImportInvoiceLauncher.Properties.Resources.导出txt;
            this.txtbtn.Size = new System.Drawing.Size(143, 45);
            this.txtbtn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.txtbtn.TabIndex = 48;
            this.txtbtn.TabStop = false;
            this.txtbtn.TextColor = System.Drawing.Color.White;
            this.txtbtn.ToolTipText = null;
            this.txtbtn.Click += new System.EventHandler(this.txtbtn_Click_1);
            // 
            // ReturnHomePageBtn
            // 
            this.ReturnHomePageBtn.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.ReturnHomePageBtn.BackColor = System.Drawing.Color.Transparent;
            this.ReturnHomePageBtn.DialogResult = System.Windows.Forms.DialogResult.None;
            this.ReturnHomePageBtn.DownImage = global::SellaVia.ImportInvoiceLauncher.Properties.Resources.返回首页3;
            this.ReturnHomePageBtn.HoverImage = global::SellaVia.ImportInvoiceLauncher.Properties.Resources.返回首页2;
            this.ReturnHomePageBtn.Location = new System.Drawing.Point(869, 12);
            this.ReturnHomePageBtn.Name = "ReturnHomePageBtn";
            this.ReturnHomePageBtn.NormalImage = global::SellaVia.ImportInvoiceLauncher.Properties.Resources.返回首页;
            this.ReturnHomePageBtn.Size = new System.Drawing.Size(143, 45);
            this.ReturnHomePageBtn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.ReturnHomePageBtn.TabIndex = 47;
            this.ReturnHomePageBtn.TabStop = false;
            this.ReturnHomePageBtn.TextColor = System.Drawing.Color.White;
            this.ReturnHomePageBtn.ToolTipText = null;
            this.ReturnHomePageBtn.Click += new System.EventHandler(this.ReturnHomePageBtn_Click);
            // 
            // exportBtn
            // 
            this.exportBtn.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.exportBtn.BackColor = System.Drawing.Color.Transparent;
            this.exportBtn.DialogResult = System.Windows.Forms.DialogResult.None;
            this.exportBtn.DownImage = global::SellaVia.ImportInvoiceLauncher.Properties.Resources.导出excel3;
            this.exportBtn.HoverImage = global::SellaVia.ImportInvoiceLauncher.Properties.Resources.导出excel2;
            this.exportBtn.Location = new System.Drawing.Point(156, 12);
            this.exportBtn.Name = "exportBtn";
            this.exportBtn.NormalImage = global::SellaVia.ImportInvoiceLauncher.Properties.Resources.导出excel;
            this.exportBtn.Size = new System.Drawing.Size(143, 45);
            this.exportBtn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.exportBtn.TabIndex = 42;
            this.exportBtn.TabStop = false;
            this.exportBtn.TextColor = System.Drawing.Color.White;
            this.exportBtn.ToolTipText = null;
            // 
            // InvoiceTypeComb
            // 
            this.InvoiceTypeComb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.InvoiceTypeComb.FormattingEnabled = true;
            this.InvoiceTypeComb.Items.AddRange(new object[] {
            "全部"});
            this.InvoiceTypeComb.Location = new System.Drawing.Point(74, 74);
            this.InvoiceTypeComb.Name = "InvoiceTypeComb";
            this.InvoiceTypeComb.Size = new System.Drawing.Size(127, 20);
            this.InvoiceTypeComb.TabIndex = 20;
            this.InvoiceTypeComb.SelectedIndexChanged += new System.EventHandler(this.InvoiceTypeComb_SelectedIndexChanged);
            // 
            // queryBtn
            // 
            this.queryBtn.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.queryBtn.BackColor = System.Drawing.Color.Transparent;
            this.queryBtn.DialogResult = System.Windows.Forms.DialogResult.None;
            this.queryBtn.DownImage = global::SellaVia.ImportInvoiceLauncher.Properties.Resources.查询3;
            this.queryBtn.HoverImage = global::SellaVia.ImportInvoiceLauncher.Properties.Resources.查询2;
            this.queryBtn.Location = new System.Drawing.Point(7, 12);
            this.queryBtn.Name = "queryBtn";
            this.queryBtn.NormalImage = global::SellaVia.ImportInvoiceLauncher.Properties.Resources.查询;
            this.queryBtn.Size = new System.Drawing.Size(143, 45);
            this.queryBtn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.queryBtn.TabIndex = 46;
            this.queryBtn.TabStop = false;
            this.queryBtn.TextColor = System.Drawing.Color.White;
            this.queryBtn.ToolTipText = null;
            this.queryBtn.Click += new System.EventHandler(this.queryBtn_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 82);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 19;
            this.label1.Text = "发票种类：";
            // 
            // bhfpCk
            // 
            this.bhfpCk.AutoSize = true;
            this.bhfpCk.Location = new System.Drawing.Point(790, 76);
            this.bhfpCk.Name = "bhfpCk";
            this.bhfpCk.Size = new System.Drawing.Size(72, 16);
            this.bhfpCk.TabIndex = 16;
            this.bhfpCk.Text = "包含废票";
            this.bhfpCk.UseVisualStyleBackColor = true;
            // 
            // endDateTime
            // 
            this.endDateTime.Location = new System.Drawing.Point(446, 73);
            this.endDateTime.Name = "endDateTime";
            this.endDateTime.Size = new System.Drawing.Size(121, 21);
            this.endDateTime.TabIndex = 15;
            // 
            // startDateTime
            // 
            this.startDateTime.Location = new System.Drawing.Point(290, 73);
            this.startDateTime.Name = "startDateTime";
            this.startDateTime.Size = new System.Drawing.Size(118, 21);
            this.startDateTime.TabIndex = 14;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(423, 82);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(17, 12);
            this.label7.TabIndex = 12;
            this.label7.Text = "至";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(219, 82);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 8;
            this.label6.Text = "开票日期：";
            // 
            // invoiceNum
            // 
            this.invoiceNum.Location = new System.Drawing.Point(647, 71);
            this.invoiceNum.Name = "invoiceNum";
            this.invoiceNum.Size = new System.Drawing.Size(127, 21);
            this.invoiceNum.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(585, 80);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "发票号码：";
            // 
            // InvoiceQueryDetailsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(241, 245, 255);
            this.Controls.Add(this.ContentPanle);
            this.Name = "InvoiceQueryDetailsControl";
            this.Size = new System.Drawing.Size(1034, 585);
            this.ContentPanle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtbtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ReturnHomePageBtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.exportBtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.queryBtn)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel ContentPanle;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox invoiceNum;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.DateTimePicker endDateTime;
        private System.Windows.Forms.DateTimePicker startDateTime;
        private System.Windows.Forms.CheckBox bhfpCk;
        private System.Windows.Forms.ComboBox InvoiceTypeComb;
        private System.Windows.Forms.Label label1;
        private SellaVia.GDISkin.Controls.ButtonControl.ImageButton ReturnHomePageBtn;
        private SellaVia.GDISkin.Controls.ButtonControl.ImageButton queryBtn;
        private SellaVia.GDISkin.Controls.ButtonControl.ImageButton exportBtn;
        private SellaVia.GDISkin.Controls.ButtonControl.ImageButton txtbtn;
    }
}
