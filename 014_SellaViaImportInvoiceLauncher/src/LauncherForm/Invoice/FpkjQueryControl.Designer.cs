namespace SellaVia.ImportInvoiceLauncher.LauncherForm.Invoice
{
    partial class FpkjQueryControl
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ContentPanle = new System.Windows.Forms.Panel();
            this.tjPanle = new System.Windows.Forms.Panel();
            this.jshjLb = new System.Windows.Forms.Label();
            this.hjseLb = new System.Windows.Forms.Label();
            this.hjjeLb = new System.Windows.Forms.Label();
            this.fpsLb = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.dzfpActionPanle = new System.Windows.Forms.Panel();
            this.viewBtn = new SellaVia.GDISkin.Controls.ButtonControl.ImageButton();
            this.downBtn = new SellaVia.GDISkin.Controls.ButtonControl.ImageButton();
            this.pushBtn = new SellaVia.GDISkin.Controls.ButtonControl.ImageButton();
            this.newPushBtn = new SellaVia.GDISkin.Controls.ButtonControl.ImageButton();
            this.label9 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.FphmTb = new System.Windows.Forms.TextBox();
            this.FpdmTb = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.QdbzComboBox = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.ReturnHomePageBtn = new SellaVia.GDISkin.Controls.ButtonControl.ImageButton();
            this.queryBtn = new SellaVia.GDISkin.Controls.ButtonControl.ImageButton();
            this.printBtn = new SellaVia.GDISkin.Controls.ButtonControl.ImageButton();
            this.exportBtn = new SellaVia.GDISkin.Controls.ButtonControl.ImageButton();
            this.orderNumberTb = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.kpjglxCmb = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.InvoiceTypeComb = new System.Windows.Forms.ComboBox();
            this.endDateTime = new System.Windows.Forms.DateTimePicker();
            this.startDateTime = new System.Windows.Forms.DateTimePicker();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dataGridView = new SellaVia.GDISkin.Controls.DataGrid.DataGridViewEx();
            this.ContentPanle.SuspendLayout();
            this.tjPanle.SuspendLayout();
            this.panel2.SuspendLayout();
            this.dzfpActionPanle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.viewBtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.downBtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pushBtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.newPushBtn)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ReturnHomePageBtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.queryBtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.printBtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.exportBtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // ContentPanle
            // 
            this.ContentPanle.BackColor = System.Drawing.Color.FromArgb(241, 245, 255);
            this.ContentPanle.Controls.Add(this.dataGridView);
            this.ContentPanle.Controls.Add(this.tjPanle);
            this.ContentPanle.Controls.Add(this.panel2);
            this.ContentPanle.Controls.Add(this.panel1);
            this.ContentPanle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ContentPanle.Location = new System.Drawing.Point(0, 0);
            this.ContentPanle.Name = "ContentPanle";
            this.ContentPanle.Size = new System.Drawing.Size(1034, 585);
            this.ContentPanle.TabIndex = 2;
            // 
            // tjPanle
            // 
            this.tjPanle.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.tjPanle.Controls.Add(this.jshjLb);
            this.tjPanle.Controls.Add(this.hjseLb);
            this.tjPanle.Controls.Add(this.hjjeLb);
            this.tjPanle.Controls.Add(this.fpsLb);
            this.tjPanle.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tjPanle.Location = new System.Drawing.Point(0, 535);
            this.tjPanle.Name = "tjPanle";
            this.tjPanle.Size = new System.Drawing.Size(1034, 50);
            this.tjPanle.TabIndex = 6;
            // 
            // jshjLb
            // 
            this.jshjLb.AutoSize = true;
            this.jshjLb.Location = new System.Drawing.Point(451, 18);
            this.jshjLb.Name = "jshjLb";
            this.jshjLb.Size = new System.Drawing.Size(65, 12);
            this.jshjLb.TabIndex = 3;
            this.jshjLb.Text = "价税合计：";
            // 
            // hjseLb
            // 
            this.hjseLb.AutoSize = true;
            this.hjseLb.Location = new System.Drawing.Point(300, 18);
            this.hjseLb.Name = "hjseLb";
            this.hjseLb.Size = new System.Drawing.Size(65, 12);
            this.hjseLb.TabIndex = 2;
            this.hjseLb.Text = "合计税额：";
            // 
            // hjjeLb
            // 
            this.hjjeLb.AutoSize = true;
            this.hjjeLb.Location = new System.Drawing.Point(148, 18);
            this.hjjeLb.Name = "hjjeLb";
            this.hjjeLb.Size = new System.Drawing.Size(65, 12);
            this.hjjeLb.TabIndex = 1;
            this.hjjeLb.Text = "合计金额：";
            // 
            // fpsLb
            // 
            this.fpsLb.AutoSize = true;
            this.fpsLb.Location = new System.Drawing.Point(13, 18);
            this.fpsLb.Name = "fpsLb";
            this.fpsLb.Size = new System.Drawing.Size(53, 12);
            this.fpsLb.TabIndex = 0;
            this.fpsLb.Text = "发票数：";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.panel2.Controls.Add(this.dzfpActionPanle);
            this.panel2.Controls.Add(this.label9);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 109);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1034, 60);
            this.panel2.TabIndex = 3;
            // 
            // dzfpActionPanle
            // 
            this.dzfpActionPanle.Controls.Add(this.viewBtn);
            this.dzfpActionPanle.Controls.Add(this.downBtn);
            this.dzfpActionPanle.Controls.Add(this.pushBtn);
            this.dzfpActionPanle.Controls.Add(this.newPushBtn);
            this.dzfpActionPanle.Dock = System.Windows.Forms.DockStyle.Right;
            this.dzfpActionPanle.Location = new System.Drawing.Point(430, 0);
            this.dzfpActionPanle.Name = "dzfpActionPanle";
            this.dzfpActionPanle.Size = new System.Drawing.Size(604, 60);
            this.dzfpActionPanle.TabIndex = 4;
            this.dzfpActionPanle.Visible = false;
            // 
            // viewBtn
            // 
            this.viewBtn.BackColor = System.Drawing.Color.Transparent;
            this.viewBtn.DialogResult = System.Windows.Forms.DialogResult.None;
            this.viewBtn.DownImage = global::SellaVia.ImportInvoiceLauncher.Properties.Resources.查看发票3;
            this.viewBtn.HoverImage = global::SellaVia.ImportInvoiceLauncher.Properties.Resources.查看发票2;
            this.viewBtn.Location = new System.Drawing.Point(458, 9);
            this.viewBtn.Name = "viewBtn";
            this.viewBtn.NormalImage = global::SellaVia.ImportInvoiceLauncher.Properties.Resources.查看发票1;
            this.viewBtn.Size = new System.Drawing.Size(143, 45);
            this.viewBtn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.viewBtn.TabIndex = 48;
            this.viewBtn.TabStop = false;
            this.viewBtn.TextColor = System.Drawing.Color.White;
            this.viewBtn.ToolTipText = null;
            this.viewBtn.Click += new System.EventHandler(this.viewBtn_Click);
            // 
            // downBtn
            // 
            this.downBtn.BackColor = System.Drawing.Color.Transparent;
            this.downBtn.DialogResult = System.Windows.Forms.DialogResult.None;
            this.downBtn.DownImage = global::SellaVia.ImportInvoiceLauncher.Properties.Resources.下载发票3;
            this.downBtn.HoverImage = global::SellaVia.ImportInvoiceLauncher.Properties.Resources.下载发票2;
            this.downBtn.Location = new System.Drawing.Point(310, 9);
            this.downBtn.Name = "downBtn";
            this.downBtn.NormalImage = global::SellaVia.ImportInvoiceLauncher.Properties.Resources.下载发票1;
            this.downBtn.Size = new System.Drawing.Size(143, 45);
            this.downBtn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.downBtn.TabIndex = 47;
            this.downBtn.TabStop = false;
            this.downBtn.TextColor = System.Drawing.Color.White;
            this.downBtn.ToolTipText = null;
            this.downBtn.Click += new System.EventHandler(this.downBtn_Click);
            // 
            // pushBtn
            // 
            this.pushBtn.BackColor = System.Drawing.Color.Transparent;
            this.pushBtn.DialogResult = System.Windows.Forms.DialogResult.None;
            this.pushBtn.DownImage = global::SellaVia.ImportInvoiceLauncher.Properties.Resources.推送发票3;
            this.pushBtn.HoverImage = global::SellaVia.ImportInvoiceLauncher.Properties.Resources.推送发票2;
            this.pushBtn.Location = new System.Drawing.Point(152, 9);
            this.pushBtn.Name = "pushBtn";
            this.pushBtn.NormalImage = global::SellaVia.ImportInvoiceLauncher.Properties.Resources.推送发票;
            this.pushBtn.Size = new System.Drawing.Size(143, 45);
            this.pushBtn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pushBtn.TabIndex = 46;
            this.pushBtn.TabStop = false;
            this.pushBtn.TextColor = System.Drawing.Color.White;
            this.pushBtn.ToolTipText = null;
            this.pushBtn.Click += new System.EventHandler(this.pushBtn_Click);
            // 
            // newPushBtn
            // 
            this.newPushBtn.BackColor = System.Drawing.Color.Transparent;
            this.newPushBtn.DialogResult = System.Windows.Forms.DialogResult.None;
            this.newPushBtn.DownImage = global::SellaVia.ImportInvoiceLauncher.Properties.Resources.新建推送3;
            this.newPushBtn.HoverImage = global::SellaVia.ImportInvoiceLauncher.Properties.Resources.新建推送2;
            this.newPushBtn.Location = new System.Drawing.Point(3, 9);
            this.newPushBtn.Name = "newPushBtn";
            this.newPushBtn.NormalImage = global::SellaVia.ImportInvoiceLauncher.Properties.Resources.新建推送;
            this.newPushBtn.Size = new System.Drawing.Size(143, 45);
            this.newPushBtn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.newPushBtn.TabIndex = 45;
            this.newPushBtn.TabStop = false;
            this.newPushBtn.TextColor = System.Drawing.Color.White;
            this.newPushBtn.ToolTipText = null;
            this.newPushBtn.Click += new System.EventHandler(this.newPushBtn_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(14, 31);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 12);
            this.label9.TabIndex = 2;
            this.label9.Text = "查询结果";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.panel1.Controls.Add(this.FphmTb);
            this.panel1.Controls.Add(this.FpdmTb);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.QdbzComboBox);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.ReturnHomePageBtn);
            this.panel1.Controls.Add(this.queryBtn);
            this.panel1.Controls.Add(this.printBtn);
            this.panel1.Controls.Add(this.exportBtn);
            this.panel1.Controls.Add(this.orderNumberTb);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.kpjglxCmb);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.InvoiceTypeComb);
            this.panel1.Controls.Add(this.endDateTime);
            this.panel1.Controls.Add(this.startDateTime);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1034, 109);
            this.panel1.TabIndex = 0;
            // 
            // FphmTb
            // 
            this.FphmTb.Location = new System.Drawing.Point(504, 81);
            this.FphmTb.Name = "FphmTb";
            this.FphmTb.Size = new System.Drawing.Size(130, 21);
            this.FphmTb.TabIndex = 50;
            // 
            // FpdmTb
            // 
            this.FpdmTb.Location = new System.Drawing.Point(716, 84);
            this.FpdmTb.Name = "FpdmTb";
            this.FpdmTb.Size = new System.Drawing.Size(114, 21);
            this.FpdmTb.TabIndex = 49;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(443, 84);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 12);
            this.label8.TabIndex = 48;
            this.label8.Text = "发票号码：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(652, 88);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 47;
            this.label5.Text = "发票代码：";
            // 
            // QdbzComboBox
            // 
            this.QdbzComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.QdbzComboBox.FormattingEnabled = true;
            this.QdbzComboBox.Items.AddRange(new object[] {
            "全部"});
            this.QdbzComboBox.Location = new System.Drawing.Point(354, 82);
            this.QdbzComboBox.Name = "QdbzComboBox";
            this.QdbzComboBox.Size = new System.Drawing.Size(68, 20);
            this.QdbzComboBox.TabIndex = 46;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(280, 86);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 12);
            this.label4.TabIndex = 45;
            this.label4.Text = "是否有清单：";
            // 
            // ReturnHomePageBtn
            // 
            this.ReturnHomePageBtn.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.ReturnHomePageBtn.BackColor = System.Drawing.Color.Transparent;
            this.ReturnHomePageBtn.DialogResult = System.Windows.Forms.DialogResult.None;
            this.ReturnHomePageBtn.DownImage = global::SellaVia.ImportInvoiceLauncher.Properties.Resources.返回首页3;
            this.ReturnHomePageBtn.HoverImage = global::SellaVia.ImportInvoiceLauncher.Properties.Resources.返回首页2;
            this.ReturnHomePageBtn.Location = new System.Drawing.Point(880, 4);
            this.ReturnHomePageBtn.Name = "ReturnHomePageBtn";
            this.ReturnHomePageBtn.NormalImage = global::SellaVia.ImportInvoiceLauncher.Properties.Resources.返回首页;
            this.ReturnHomePageBtn.Size = new System.Drawing.Size(143, 45);
            this.ReturnHomePageBtn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.ReturnHomePageBtn.TabIndex = 44;
            this.ReturnHomePageBtn.TabStop = false;
            this.ReturnHomePageBtn.TextColor = System.Drawing.Color.White;
            this.ReturnHomePageBtn.ToolTipText = null;
            this.ReturnHomePageBtn.Click += new System.EventHandler(this.ReturnHomePageBtn_Click);
            // 
            // queryBtn
            // 
            this.queryBtn.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.queryBtn.BackColor = System.Drawing.Color.Transparent;
            this.queryBtn.DialogResult = System.Windows.Forms.DialogResult.None;
            this.queryBtn.DownImage = global::SellaVia.ImportInvoiceLauncher.Properties.Resources.查询3;
            this.queryBtn.HoverImage = global::SellaVia.ImportInvoiceLauncher.Properties.Resources.查询2;
            this.queryBtn.Location = new System.Drawing.Point(8, 4);
            this.queryBtn.Name = "queryBtn";
            this.queryBtn.NormalImage = global::SellaVia.ImportInvoiceLauncher.Properties.Resources.查询;
            this.queryBtn.Size = new System.Drawing.Size(143, 45);
            this.queryBtn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.queryBtn.TabIndex = 43;
            this.queryBtn.TabStop = false;
            this.queryBtn.TextColor = System.Drawing.Color.White;
            this.queryBtn.ToolTipText = null;
            this.queryBtn.Click += new System.EventHandler(this.queryBtn_Click);
            // 
            // printBtn
            // 
            this.printBtn.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.printBtn.BackColor = System.Drawing.Color.Transparent;
            this.printBtn.DialogResult = System.Windows.Forms.DialogResult.None;
            this.printBtn.DownImage = global::SellaVia.ImportInvoiceLauncher.Properties.Resources.批量打印3;
            this.printBtn.HoverImage = global::SellaVia.ImportInvoiceLauncher.Properties.Resources.批量打印2;
            this.printBtn.Location = new System.Drawing.Point(306, 4);
            this.printBtn.Name = "printBtn";
            this.printBtn.NormalImage = global::SellaVia.ImportInvoiceLauncher.Properties.Resources.批量打印;
            this.printBtn.Size = new System.Drawing.Size(143, 45);
            this.printBtn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.printBtn.TabIndex = 42;
            this.printBtn.TabStop = false;
            this.printBtn.TextColor = System.Drawing.Color.White;
            this.printBtn.ToolTipText = null;
            this.printBtn.Click += new System.EventHandler(this.printBtn_Click);
            // 
            // exportBtn
            // 
            this.exportBtn.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.exportBtn.BackColor = System.Drawing.Color.Transparent;
            this.exportBtn.DialogResult = System.Windows.Forms.DialogResult.None;
            this.exportBtn.DownImage = global::SellaVia.ImportInvoiceLauncher.Properties.Resources.导出excel3;
            this.exportBtn.HoverImage = global::SellaVia.ImportInvoiceLauncher.Properties.Resources.导出excel2;
            this.exportBtn.Location = new System.Drawing.Point(157, 4);
            this.exportBtn.Name = "exportBtn";
            this.exportBtn.NormalImage = global::SellaVia.ImportInvoiceLauncher.Properties.Resources.导出excel;
            this.exportBtn.Size = new System.Drawing.Size(143, 45);
            this.exportBtn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.exportBtn.TabIndex = 41;
            this.exportBtn.TabStop = false;
            this.exportBtn.TextColor = System.Drawing.Color.White;
            this.exportBtn.ToolTipText = null;
            // 
            // orderNumberTb
            // 
            this.orderNumberTb.Location = new System.Drawing.Point(80, 83);
            this.orderNumberTb.Name = "orderNumberTb";
            this.orderNumberTb.Size = new System.Drawing.Size(194, 21);
            this.orderNumberTb.TabIndex = 26;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 86);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 25;
            this.label3.Text = "订单号：";
            // 
            // kpjglxCmb
            // 
            this.kpjglxCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.kpjglxCmb.FormattingEnabled = true;
            this.kpjglxCmb.Items.AddRange(new object[] {
            "全部"});
            this.kpjglxCmb.Location = new System.Drawing.Point(694, 53);
            this.kpjglxCmb.Name = "kpjglxCmb";
            this.kpjglxCmb.Size = new System.Drawing.Size(117, 20);
            this.kpjglxCmb.TabIndex = 24;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(623, 58);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 23;
            this.label2.Text = "发票结果：";
            // 
            // InvoiceTypeComb
            // 
            this.InvoiceTypeComb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.InvoiceTypeComb.FormattingEnabled = true;
            this.InvoiceTypeComb.Items.AddRange(new object[] {
            "全部"});
            this.InvoiceTypeComb.Location = new System.Drawing.Point(80, 55);
            this.InvoiceTypeComb.Name = "InvoiceTypeComb";
            this.InvoiceTypeComb.Size = new System.Drawing.Size(80, 20);
            this.InvoiceTypeComb.TabIndex = 18;
            // 
            // endDateTime
            // 
            this.endDateTime.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.endDateTime.Location = new System.Drawing.Point(451, 52);
            this.endDateTime.Name = "endDateTime";
            this.endDateTime.Size = new System.Drawing.Size(146, 21);
            this.endDateTime.TabIndex = 15;
            // 
            // startDateTime
            // 
            this.startDateTime.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.startDateTime.Location = new System.Drawing.Point(268, 52);
            this.startDateTime.Name = "startDateTime";
            this.startDateTime.Size = new System.Drawing.Size(147, 21);
            this.startDateTime.TabIndex = 14;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(428, 58);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(17, 12);
            this.label7.TabIndex = 12;
            this.label7.Text = "至";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(185, 61);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(89, 12);
            this.label6.TabIndex = 8;
            this.label6.Text = "请求开票日期：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 61);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "发票种类：";
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView.Location = new System.Drawing.Point(0, 169);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowTemplate.Height = 23;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.Size = new System.Drawing.Size(1034, 366);
            this.dataGridView.TabIndex = 7;
            // 
            // FpkjQueryControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.BackColor = System.Drawing.Color.FromArgb(241, 245, 255);
            this.Controls.Add(this.ContentPanle);
            this.Name = "FpkjQueryControl";
            this.Size = new System.Drawing.Size(1034, 585);
            this.ContentPanle.ResumeLayout(false);
            this.tjPanle.ResumeLayout(false);
            this.tjPanle.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.dzfpActionPanle.ResumeLayout(false);
            this.dzfpActionPanle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.viewBtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.downBtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pushBtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.newPushBtn)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ReturnHomePageBtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.queryBtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.printBtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.exportBtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel ContentPanle;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker endDateTime;
        private System.Windows.Forms.DateTimePicker startDateTime;
        private System.Windows.Forms.ComboBox InvoiceTypeComb;
        private System.Windows.Forms.ComboBox kpjglxCmb;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox orderNumberTb;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel dzfpActionPanle;
        private System.Windows.Forms.ToolTip toolTip1;
        private SellaVia.GDISkin.Controls.ButtonControl.ImageButton ReturnHomePageBtn;
        private SellaVia.GDISkin.Controls.ButtonControl.ImageButton queryBtn;
        private SellaVia.GDISkin.Controls.ButtonControl.ImageButton printBtn;
        private SellaVia.GDISkin.Controls.ButtonControl.ImageButton exportBtn;
        private SellaVia.GDISkin.Controls.ButtonControl.ImageButton viewBtn;
        private SellaVia.GDISkin.Controls.ButtonControl.ImageButton downBtn;
        private SellaVia.GDISkin.Controls.ButtonControl.ImageButton pushBtn;
        private SellaVia.GDISkin.Controls.ButtonControl.ImageButton newPushBtn;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox QdbzComboBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox FpdmTb;
        private System.Windows.Forms.TextBox FphmTb;
        private System.Windows.Forms.Panel tjPanle;
        private System.Windows.Forms.Label jshjLb;
        private System.Windows.Forms.Label hjseLb;
        private System.Windows.Forms.Label hjjeLb;
        private System.Windows.Forms.Label fpsLb;
        private SellaVia.GDISkin.Controls.DataGrid.DataGridViewEx dataGridView;
    }
}
