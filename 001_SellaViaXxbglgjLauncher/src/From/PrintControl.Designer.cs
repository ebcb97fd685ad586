namespace SellaVia.XxbglgjLauncher.From
{
    partial class PrintControl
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.label31 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.hjseLable = new System.Windows.Forms.Label();
            this.hjjeLable = new System.Windows.Forms.Label();
            this.label65 = new System.Windows.Forms.Label();
            this.label64 = new System.Windows.Forms.Label();
            this.label63 = new System.Windows.Forms.Label();
            this.spse8Lable = new System.Windows.Forms.Label();
            this.spsn8Lable = new System.Windows.Forms.Label();
            this.spje8Lable = new System.Windows.Forms.Label();
            this.spdj8Lable = new System.Windows.Forms.Label();
            this.spsl8Lable = new System.Windows.Forms.Label();
            this.spse7Lable = new System.Windows.Forms.Label();
            this.spsn7Lable = new System.Windows.Forms.Label();
            this.spje7Lable = new System.Windows.Forms.Label();
            this.spdj7Lable = new System.Windows.Forms.Label();
            this.spsl7Lable = new System.Windows.Forms.Label();
            this.spse6Lable = new System.Windows.Forms.Label();
            this.spsn6Lable = new System.Windows.Forms.Label();
            this.spje6Lable = new System.Windows.Forms.Label();
            this.spdj6Lable = new System.Windows.Forms.Label();
            this.spsl6Lable = new System.Windows.Forms.Label();
            this.spse5Lable = new System.Windows.Forms.Label();
            this.spsn5Lable = new System.Windows.Forms.Label();
            this.spje5Lable = new System.Windows.Forms.Label();
            this.spdj5Lable = new System.Windows.Forms.Label();
            this.spsl5Lable = new System.Windows.Forms.Label();
            this.spse4Lable = new System.Windows.Forms.Label();
            this.spsn4Lable = new System.Windows.Forms.Label();
            this.spje4Lable = new System.Windows.Forms.Label();
            this.spdj4Lable = new System.Windows.Forms.Label();
            this.spsl4Lable = new System.Windows.Forms.Label();
            this.spse3Lable = new System.Windows.Forms.Label();
            this.spsn3Lable = new System.Windows.Forms.Label();
            this.spje3Lable = new System.Windows.Forms.Label();
            this.spdj3Lable = new System.Windows.Forms.Label();
            this.spsl3Lable = new System.Windows.Forms.Label();
            this.spse2Lable = new System.Windows.Forms.Label();
            this.spsn2Lable = new System.Windows.Forms.Label();
            this.spje2Lable = new System.Windows.Forms.Label();
            this.spdj2Lable = new System.Windows.Forms.Label();
            this.spsl2Lable = new System.Windows.Forms.Label();
            this.bhLable = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.xffphmLable = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.xffpdmLable = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.xfcheck = new System.Windows.Forms.CheckBox();
            this.label22 = new System.Windows.Forms.Label();
            this.gffphmLable = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.gffpdmLable = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.wdkcheck = new System.Windows.Forms.CheckBox();
            this.ydkcheck = new System.Windows.Forms.CheckBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.gfcheck = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.lable = new System.Windows.Forms.Label();
            this.hj = new System.Windows.Forms.Label();
            this.gfsbhLable = new System.Windows.Forms.Label();
            this.xfsbhLable = new System.Windows.Forms.Label();
            this.gfmcLable = new System.Windows.Forms.Label();
            this.xfmcLable = new System.Windows.Forms.Label();
            this.spmc8Lable = new System.Windows.Forms.Label();
            this.spmc7Lable = new System.Windows.Forms.Label();
            this.spmc6Lable = new System.Windows.Forms.Label();
            this.spmc5Lable = new System.Windows.Forms.Label();
            this.spmc4Lable = new System.Windows.Forms.Label();
            this.spmc3Lable = new System.Windows.Forms.Label();
            this.spmc2Lable = new System.Windows.Forms.Label();
            this.spse1Lable = new System.Windows.Forms.Label();
            this.spsn1Lable = new System.Windows.Forms.Label();
            this.spje1Lable = new System.Windows.Forms.Label();
            this.spdj1Lable = new System.Windows.Forms.Label();
            this.spsl1Lable = new System.Windows.Forms.Label();
            this.spmc1Lable = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.rqLabe = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.button2 = new SellaVia.GDISkin.Controls.ButtonControl.ColorBtn();
            this.label27 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.button1 = new SellaVia.GDISkin.Controls.ButtonControl.ColorBtn();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.hxControl13 = new SellaVia.XxbglgjLauncher.From.Control.HxControl();
            this.hxControl12 = new SellaVia.XxbglgjLauncher.From.Control.HxControl();
            this.hxControl10 = new SellaVia.XxbglgjLauncher.From.Control.HxControl();
            this.hxControl11 = new SellaVia.XxbglgjLauncher.From.Control.HxControl();
            this.hxControl9 = new SellaVia.XxbglgjLauncher.From.Control.HxControl();
            this.hxControl8 = new SellaVia.XxbglgjLauncher.From.Control.HxControl();
            this.hxControl7 = new SellaVia.XxbglgjLauncher.From.Control.HxControl();
            this.sxControl12 = new SellaVia.XxbglgjLauncher.From.Control.SxControl();
            this.sxControl11 = new SellaVia.XxbglgjLauncher.From.Control.SxControl();
            this.sxControl10 = new SellaVia.XxbglgjLauncher.From.Control.SxControl();
            this.sxControl9 = new SellaVia.XxbglgjLauncher.From.Control.SxControl();
            this.sxControl8 = new SellaVia.XxbglgjLauncher.From.Control.SxControl();
            this.hxControl6 = new SellaVia.XxbglgjLauncher.From.Control.HxControl();
            this.hxControl5 = new SellaVia.XxbglgjLauncher.From.Control.HxControl();
            this.sxControl7 = new SellaVia.XxbglgjLauncher.From.Control.SxControl();
            this.hxControl4 = new SellaVia.XxbglgjLauncher.From.Control.HxControl();
            this.sxControl6 = new SellaVia.XxbglgjLauncher.From.Control.SxControl();
            this.sxControl5 = new SellaVia.XxbglgjLauncher.From.Control.SxControl();
            this.hxControl3 = new SellaVia.XxbglgjLauncher.From.Control.HxControl();
            this.sxControl4 = new SellaVia.XxbglgjLauncher.From.Control.SxControl();
            this.sxControl3 = new SellaVia.XxbglgjLauncher.From.Control.SxControl();
            this.sxControl2 = new SellaVia.XxbglgjLauncher.From.Control.SxControl();
            this.hxControl2 = new SellaVia.XxbglgjLauncher.From.Control.HxControl();
            this.sxControl1 = new SellaVia.XxbglgjLauncher.From.Control.SxControl();
            this.hxControl1 = new SellaVia.XxbglgjLauncher.From.Control.HxControl();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.label31);
            this.panel1.Controls.Add(this.hxControl13);
            this.panel1.Controls.Add(this.label30);
            this.panel1.Controls.Add(this.hjseLable);
            this.panel1.Controls.Add(this.hjjeLable);
            this.panel1.Controls.Add(this.label65);
            this.panel1.Controls.Add(this.label64);
            this.panel1.Controls.Add(this.label63);
            this.panel1.Controls.Add(this.spse8Lable);
            this.panel1.Controls.Add(this.spsn8Lable);
            this.panel1.Controls.Add(this.spje8Lable);
            this.panel1.Controls.Add(this.spdj8Lable);
            this.panel1.Controls.Add(this.spsl8Lable);
            this.panel1.Controls.Add(this.spse7Lable);
            this.panel1.Controls.Add(this.spsn7Lable);
            this.panel1.Controls.Add(this.spje7Lable);
            this.panel1.Controls.Add(this.spdj7Lable);
            this.panel1.Controls.Add(this.spsl7Lable);
            this.panel1.Controls.Add(this.spse6Lable);
            this.panel1.Controls.Add(this.spsn6Lable);
            this.panel1.Controls.Add(this.spje6Lable);
            this.panel1.Controls.Add(this.spdj6Lable);
            this.panel1.Controls.Add(this.spsl6Lable);
            this.panel1.Controls.Add(this.spse5Lable);
            this.panel1.Controls.Add(this.spsn5Lable);
            this.panel1.Controls.Add(this.spje5Lable);
            this.panel1.Controls.Add(this.spdj5Lable);
            this.panel1.Controls.Add(this.spsl5Lable);
            this.panel1.Controls.Add(this.spse4Lable);
            this.panel1.Controls.Add(this.spsn4Lable);
            this.panel1.Controls.Add(this.spje4Lable);
            this.panel1.Controls.Add(this.spdj4Lable);
            this.panel1.Controls.Add(this.spsl4Lable);
            this.panel1.Controls.Add(this.spse3Lable);
            this.panel1.Controls.Add(this.spsn3Lable);
            this.panel1.Controls.Add(this.spje3Lable);
            this.panel1.Controls.Add(this.spdj3Lable);
            this.panel1.Controls.Add(this.spsl3Lable);
            this.panel1.Controls.Add(this.spse2Lable);
            this.panel1.Controls.Add(this.spsn2Lable);
            this.panel1.Controls.Add(this.spje2Lable);
            this.panel1.Controls.Add(this.spdj2Lable);
            this.panel1.Controls.Add(this.spsl2Lable);
            this.panel1.Controls.Add(this.bhLable);
            this.panel1.Controls.Add(this.label25);
            this.panel1.Controls.Add(this.label23);
            this.panel1.Controls.Add(this.hxControl12);
            this.panel1.Controls.Add(this.xffphmLable);
            this.panel1.Controls.Add(this.hxControl10);
            this.panel1.Controls.Add(this.label24);
            this.panel1.Controls.Add(this.xffpdmLable);
            this.panel1.Controls.Add(this.hxControl11);
            this.panel1.Controls.Add(this.label26);
            this.panel1.Controls.Add(this.xfcheck);
            this.panel1.Controls.Add(this.label22);
            this.panel1.Controls.Add(this.gffphmLable);
            this.panel1.Controls.Add(this.hxControl9);
            this.panel1.Controls.Add(this.label21);
            this.panel1.Controls.Add(this.gffpdmLable);
            this.panel1.Controls.Add(this.hxControl8);
            this.panel1.Controls.Add(this.label20);
            this.panel1.Controls.Add(this.wdkcheck);
            this.panel1.Controls.Add(this.ydkcheck);
            this.panel1.Controls.Add(this.label19);
            this.panel1.Controls.Add(this.label18);
            this.panel1.Controls.Add(this.label17);
            this.panel1.Controls.Add(this.gfcheck);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.lable);
            this.panel1.Controls.Add(this.hxControl7);
            this.panel1.Controls.Add(this.hj);
            this.panel1.Controls.Add(this.gfsbhLable);
            this.panel1.Controls.Add(this.xfsbhLable);
            this.panel1.Controls.Add(this.gfmcLable);
            this.panel1.Controls.Add(this.xfmcLable);
            this.panel1.Controls.Add(this.spmc8Lable);
            this.panel1.Controls.Add(this.spmc7Lable);
            this.panel1.Controls.Add(this.spmc6Lable);
            this.panel1.Controls.Add(this.spmc5Lable);
            this.panel1.Controls.Add(this.spmc4Lable);
            this.panel1.Controls.Add(this.spmc3Lable);
            this.panel1.Controls.Add(this.spmc2Lable);
            this.panel1.Controls.Add(this.spse1Lable);
            this.panel1.Controls.Add(this.spsn1Lable);
            this.panel1.Controls.Add(this.spje1Lable);
            this.panel1.Controls.Add(this.spdj1Lable);
            this.panel1.Controls.Add(this.spsl1Lable);
            this.panel1.Controls.Add(this.spmc1Lable);
            this.panel1.Controls.Add(this.label16);
            this.panel1.Controls.Add(this.label15);
            this.panel1.Controls.Add(this.label14);
            this.panel1.Controls.Add(this.label13);
            this.panel1.Controls.Add(this.label12);
            this.panel1.Controls.Add(this.label11);
            this.panel1.Controls.Add(this.sxControl12);
            this.panel1.Controls.Add(this.sxControl11);
            this.panel1.Controls.Add(this.sxControl10);
            this.panel1.Controls.Add(this.sxControl9);
            this.panel1.Controls.Add(this.sxControl8);
            this.panel1.Controls.Add(this.hxControl6);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.hxControl5);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.sxControl7);
            this.panel1.Controls.Add(this.hxControl4);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.sxControl6);
            this.panel1.Controls.Add(this.sxControl5);
            this.panel1.Controls.Add(this.rqLabe);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.hxControl3);
            this.panel1.Controls.Add(this.sxControl4);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.sxControl3);
            this.panel1.Controls.Add(this.sxControl2);
            this.panel1.Controls.Add(this.hxControl2);
            this.panel1.Controls.Add(this.sxControl1);
            this.panel1.Controls.Add(this.hxControl1);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(745, 750);
            this.panel1.TabIndex = 1;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(38, 682);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(473, 12);
            this.label31.TabIndex = 125;
            this.label31.Text = "注：本申请单一式两联：第一联，申请方留存；第二联，申请方所属主管税务机关留存。";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(375, 723);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(101, 12);
            this.label30.TabIndex = 123;
            this.label30.Text = "申请方名称(印章)";
            // 
            // hjseLable
            // 
            this.hjseLable.AutoSize = true;
            this.hjseLable.Location = new System.Drawing.Point(643, 378);
            this.hjseLable.Name = "hjseLable";
            this.hjseLable.Size = new System.Drawing.Size(0, 12);
            this.hjseLable.TabIndex = 118;
            // 
            // hjjeLable
            // 
            this.hjjeLable.AutoSize = true;
            this.hjjeLable.Location = new System.Drawing.Point(531, 378);
            this.hjjeLable.Name = "hjjeLable";
            this.hjjeLable.Size = new System.Drawing.Size(0, 12);
            this.hjjeLable.TabIndex = 117;
            // 
            // label65
            // 
            this.label65.AutoSize = true;
            this.label65.Location = new System.Drawing.Point(583, 378);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(23, 12);
            this.label65.TabIndex = 116;
            this.label65.Text = "---";
            // 
            // label64
            // 
            this.label64.AutoSize = true;
            this.label64.Location = new System.Drawing.Point(452, 378);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(23, 12);
            this.label64.TabIndex = 115;
            this.label64.Text = "---";
            // 
            // label63
            // 
            this.label63.AutoSize = true;
            this.label63.Location = new System.Drawing.Point(401, 378);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(29, 12);
            this.label63.TabIndex = 114;
            this.label63.Text = "----";
            // 
            // spse8Lable
            // 
            this.spse8Lable.AutoSize = true;
            this.spse8Lable.Location = new System.Drawing.Point(643, 353);
            this.spse8Lable.Name = "spse8Lable";
            this.spse8Lable.Size = new System.Drawing.Size(0, 12);
            this.spse8Lable.TabIndex = 113;
            // 
            // spsn8Lable
            // 
            this.spsn8Lable.AutoSize = true;
            this.spsn8Lable.Location = new System.Drawing.Point(586, 353);
            this.spsn8Lable.Name = "spsn8Lable";
            this.spsn8Lable.Size = new System.Drawing.Size(0, 12);
            this.spsn8Lable.TabIndex = 112;
            // 
            // spje8Lable
            // 
            this.spje8Lable.AutoSize = true;
            this.spje8Lable.Location = new System.Drawing.Point(531, 353);
            this.spje8Lable.Name = "spje8Lable";
            this.spje8Lable.Size = new System.Drawing.Size(0, 12);
            this.spje8Lable.TabIndex = 111;
            // 
            // spdj8Lable
            // 
            this.spdj8Lable.AutoSize = true;
            this.spdj8Lable.Location = new System.Drawing.Point(452, 353);
            this.spdj8Lable.Name = "spdj8Lable";
            this.spdj8Lable.Size = new System.Drawing.Size(0, 12);
            this.spdj8Lable.TabIndex = 110;
            // 
            // spsl8Lable
            // 
            this.spsl8Lable.AutoSize = true;
            this.spsl8Lable.Location = new System.Drawing.Point(401, 353);
            this.spsl8Lable.Name = "spsl8Lable";
            this.spsl8Lable.Size = new System.Drawing.Size(0, 12);
            this.spsl8Lable.TabIndex = 109;
            // 
            // spse7Lable
            // 
            this.spse7Lable.AutoSize = true;
            this.spse7Lable.Location = new System.Drawing.Point(643, 332);
            this.spse7Lable.Name = "spse7Lable";
            this.spse7Lable.Size = new System.Drawing.Size(0, 12);
            this.spse7Lable.TabIndex = 108;
            // 
            // spsn7Lable
            // 
            this.spsn7Lable.AutoSize = true;
            this.spsn7Lable.Location = new System.Drawing.Point(586, 332);
            this.spsn7Lable.Name = "spsn7Lable";
            this.spsn7Lable.Size = new System.Drawing.Size(0, 12);
            this.spsn7Lable.TabIndex = 107;
            // 
            // spje7Lable
            // 
            this.spje7Lable.AutoSize = true;
            this.spje7Lable.Location = new System.Drawing.Point(531, 332);
            this.spje7Lable.Name = "spje7Lable";
            this.spje7Lable.Size = new System.Drawing.Size(0, 12);
            this.spje7Lable.TabIndex = 106;
            // 
            // spdj7Lable
            // 
            this.spdj7Lable.AutoSize = true;
            this.spdj7Lable.Location = new System.Drawing.Point(452, 332);
            this.spdj7Lable.Name = "spdj7Lable";
            this.spdj7Lable.Size = new System.Drawing.Size(0, 12);
            this.spdj7Lable.TabIndex = 105;
            // 
            // spsl7Lable
            // 
            this.spsl7Lable.AutoSize = true;
            this.spsl7Lable.Location = new System.Drawing.Point(401, 332);
            this.spsl7Lable.Name = "spsl7Lable";
            this.spsl7Lable.Size = new System.Drawing.Size(0, 12);
            this.spsl7Lable.TabIndex = 104;
            // 
            // spse6Lable
            // 
            this.spse6Lable.AutoSize = true;
            this.spse6Lable.Location = new System.Drawing.Point(643, 311);
            this.spse6Lable.Name = "spse6Lable";
            this.spse6Lable.Size = new System.Drawing.Size(0, 12);
            this.spse6Lable.TabIndex = 103;
            // 
            // spsn6Lable
            // 
            this.spsn6Lable.AutoSize = true;
            this.spsn6Lable.Location = new System.Drawing.Point(586, 311);
            this.spsn6Lable.Name = "spsn6Lable";
            this.spsn6Lable.Size = new System.Drawing.Size(0, 12);
            this.spsn6Lable.TabIndex = 102;
            // 
            // spje6Lable
            // 
            this.spje6Lable.AutoSize = true;
            this.spje6Lable.Location = new System.Drawing.Point(531, 311);
            this.spje6Lable.Name = "spje6Lable";
            this.spje6Lable.Size = new System.Drawing.Size(0, 12);
            this.spje6Lable.TabIndex = 101;
            // 
            // spdj6Lable
            // 
            this.spdj6Lable.AutoSize = true;
            this.spdj6Lable.Location = new System.Drawing.Point(452, 311);
            this.spdj6Lable.Name = "spdj6Lable";
            this.spdj6Lable.Size = new System.Drawing.Size(0, 12);
            this.spdj6Lable.TabIndex = 100;
            // 
            // spsl6Lable
            // 
            this.spsl6Lable.AutoSize = true;
            this.spsl6Lable.Location = new System.Drawing.Point(401, 311);
            this.spsl6Lable.Name = "spsl6Lable";
            this.spsl6Lable.Size = new System.Drawing.Size(0, 12);
            this.spsl6Lable.TabIndex = 99;
            // 
            // spse5Lable
            // 
            this.spse5Lable.AutoSize = true;
            this.spse5Lable.Location = new System.Drawing.Point(643, 290);
            this.spse5Lable.Name = "spse5Lable";
            this.spse5Lable.Size = new System.Drawing.Size(0, 12);
            this.spse5Lable.TabIndex = 98;
            // 
            // spsn5Lable
            // 
            this.spsn5Lable.AutoSize = true;
            this.spsn5Lable.Location = new System.Drawing.Point(586, 290);
            this.spsn5Lable.Name = "spsn5Lable";
            this.spsn5Lable.Size = new System.Drawing.Size(0, 12);
            this.spsn5Lable.TabIndex = 97;
            // 
            // spje5Lable
            // 
            this.spje5Lable.AutoSize = true;
            this.spje5Lable.Location = new System.Drawing.Point(531, 290);
            this.spje5Lable.Name = "spje5Lable";
            this.spje5Lable.Size = new System.Drawing.Size(0, 12);
            this.spje5Lable.TabIndex = 96;
            // 
            // spdj5Lable
            // 
            this.spdj5Lable.AutoSize = true;
            this.spdj5Lable.Location = new System.Drawing.Point(452, 290);
            this.spdj5Lable.Name = "spdj5Lable";
            this.spdj5Lable.Size = new System.Drawing.Size(0, 12);
            this.spdj5Lable.TabIndex = 95;
            // 
            // spsl5Lable
            // 
            this.spsl5Lable.AutoSize = true;
            this.spsl5Lable.Location = new System.Drawing.Point(401, 290);
            this.spsl5Lable.Name = "spsl5Lable";
            this.spsl5Lable.Size = new System.Drawing.Size(0, 12);
            this.spsl5Lable.TabIndex = 94;
            // 
            // spse4Lable
            // 
            this.spse4Lable.AutoSize = true;
            this.spse4Lable.Location = new System.Drawing.Point(643, 269);
            this.spse4Lable.Name = "spse4Lable";
            this.spse4Lable.Size = new System.Drawing.Size(0, 12);
            this.spse4Lable.TabIndex = 93;
            // 
            // spsn4Lable
            // 
            this.spsn4Lable.AutoSize = true;
            this.spsn4Lable.Location = new System.Drawing.Point(586, 269);
            this.spsn4Lable.Name = "spsn4Lable";
            this.spsn4Lable.Size = new System.Drawing.Size(0, 12);
            this.spsn4Lable.TabIndex = 92;
            // 
            // spje4Lable
            // 
            this.spje4Lable.AutoSize = true;
            this.spje4Lable.Location = new System.Drawing.Point(531, 269);
            this.spje4Lable.Name = "spje4Lable";
            this.spje4Lable.Size = new System.Drawing.Size(0, 12);
            this.spje4Lable.TabIndex = 91;
            // 
            // spdj4Lable
            // 
            this.spdj4Lable.AutoSize = true;
            this.spdj4Lable.Location = new System.Drawing.Point(452, 269);
            this.spdj4Lable.Name = "spdj4Lable";
            this.spdj4Lable.Size = new System.Drawing.Size(0, 12);
            this.spdj4Lable.TabIndex = 90;
            // 
            // spsl4Lable
            // 
            this.spsl4Lable.AutoSize = true;
            this.spsl4Lable.Location = new System.Drawing.Point(401, 269);
            this.spsl4Lable.Name = "spsl4Lable";
            this.spsl4Lable.Size = new System.Drawing.Size(0, 12);
            this.spsl4Lable.TabIndex = 89;
            // 
            // spse3Lable
            // 
            this.spse3Lable.AutoSize = true;
            this.spse3Lable.Location = new System.Drawing.Point(643, 247);
            this.spse3Lable.Name = "spse3Lable";
            this.spse3Lable.Size = new System.Drawing.Size(0, 12);
            this.spse3Lable.TabIndex = 88;
            // 
            // spsn3Lable
            // 
            this.spsn3Lable.AutoSize = true;
            this.spsn3Lable.Location = new System.Drawing.Point(586, 247);
            this.spsn3Lable.Name = "spsn3Lable";
            this.spsn3Lable.Size = new System.Drawing.Size(0, 12);
            this.spsn3Lable.TabIndex = 87;
            // 
            // spje3Lable
            // 
            this.spje3Lable.AutoSize = true;
            this.spje3Lable.Location = new System.Drawing.Point(531, 247);
            this.spje3Lable.Name = "spje3Lable";
            this.spje3Lable.Size = new System.Drawing.Size(0, 12);
            this.spje3Lable.TabIndex = 86;
            // 
            // spdj3Lable
            // 
            this.spdj3Lable.AutoSize = true;
            this.spdj3Lable.Location = new System.Drawing.Point(452, 247);
            this.spdj3Lable.Name = "spdj3Lable";
            this.spdj3Lable.Size = new System.Drawing.Size(0, 12);
            this.spdj3Lable.TabIndex = 85;
            // 
            // spsl3Lable
            // 
            this.spsl3Lable.AutoSize = true;
            this.spsl3Lable.Location = new System.Drawing.Point(401, 247);
            this.spsl3Lable.Name = "spsl3Lable";
            this.spsl3Lable.Size = new System.Drawing.Size(0, 12);
            this.spsl3Lable.TabIndex = 84;
            // 
            // spse2Lable
            // 
            this.spse2Lable.AutoSize = true;
            this.spse2Lable.Location = new System.Drawing.Point(643, 226);
            this.spse2Lable.Name = "spse2Lable";
            this.spse2Lable.Size = new System.Drawing.Size(0, 12);
            this.spse2Lable.TabIndex = 83;
            // 
            // spsn2Lable
            // 
            this.spsn2Lable.AutoSize = true;
            this.spsn2Lable.Location = new System.Drawing.Point(586, 226);
            this.spsn2Lable.Name = "spsn2Lable";
            this.spsn2Lable.Size = new System.Drawing.Size(0, 12);
            this.spsn2Lable.TabIndex = 82;
            // 
            // spje2Lable
            // 
            this.spje2Lable.AutoSize = true;
            this.spje2Lable.Location = new System.Drawing.Point(531, 226);
            this.spje2Lable.Name = "spje2Lable";
            this.spje2Lable.Size = new System.Drawing.Size(0, 12);
            this.spje2Lable.TabIndex = 81;
            // 
            // spdj2Lable
            // 
            this.spdj2Lable.AutoSize = true;
            this.spdj2Lable.Location = new System.Drawing.Point(452, 226);
            this.spdj2Lable.Name = "spdj2Lable";
            this.spdj2Lable.Size = new System.Drawing.Size(0, 12);
            this.spdj2Lable.TabIndex = 80;
            // 
            // spsl2Lable
            // 
            this.spsl2Lable.AutoSize = true;
            this.spsl2Lable.Location = new System.Drawing.Point(401, 226);
            this.spsl2Lable.Name = "spsl2Lable";
            this.spsl2Lable.Size = new System.Drawing.Size(0, 12);
            this.spsl2Lable.TabIndex = 79;
            // 
            // bhLable
            // 
            this.bhLable.AutoSize = true;
            this.bhLable.Location = new System.Drawing.Point(154, 578);
            this.bhLable.Name = "bhLable";
            this.bhLable.Size = new System.Drawing.Size(0, 12);
            this.bhLable.TabIndex = 78;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(125, 578);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(23, 12);
            this.label25.TabIndex = 77;
            this.label25.Text = "NO.";
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(44, 578);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(55, 36);
            this.label23.TabIndex = 76;
            this.label23.Text = "红字发票信息表编号";
            // 
            // xffphmLable
            // 
            this.xffphmLable.AutoSize = true;
            this.xffphmLable.Location = new System.Drawing.Point(487, 539);
            this.xffphmLable.Name = "xffphmLable";
            this.xffphmLable.Size = new System.Drawing.Size(0, 12);
            this.xffphmLable.TabIndex = 74;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(446, 539);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(35, 12);
            this.label24.TabIndex = 72;
            this.label24.Text = "号码:";
            // 
            // xffpdmLable
            // 
            this.xffpdmLable.AutoSize = true;
            this.xffpdmLable.Location = new System.Drawing.Point(294, 539);
            this.xffpdmLable.Name = "xffpdmLable";
            this.xffpdmLable.Size = new System.Drawing.Size(0, 12);
            this.xffpdmLable.TabIndex = 71;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(162, 539);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(131, 12);
            this.label26.TabIndex = 69;
            this.label26.Text = "对应蓝字专用发票代码:";
            // 
            // xfcheck
            // 
            this.xfcheck.AutoSize = true;
            this.xfcheck.Enabled = false;
            this.xfcheck.Location = new System.Drawing.Point(191, 518);
            this.xfcheck.Name = "xfcheck";
            this.xfcheck.Size = new System.Drawing.Size(15, 14);
            this.xfcheck.TabIndex = 68;
            this.xfcheck.UseVisualStyleBackColor = true;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label22.Location = new System.Drawing.Point(115, 520);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(70, 12);
            this.label22.TabIndex = 67;
            this.label22.Text = "二、销售方";
            // 
            // gffphmLable
            // 
            this.gffphmLable.AutoSize = true;
            this.gffphmLable.Location = new System.Drawing.Point(487, 491);
            this.gffphmLable.Name = "gffphmLable";
            this.gffphmLable.Size = new System.Drawing.Size(0, 12);
            this.gffphmLable.TabIndex = 66;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(446, 491);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(35, 12);
            this.label21.TabIndex = 64;
            this.label21.Text = "号码:";
            // 
            // gffpdmLable
            // 
            this.gffpdmLable.AutoSize = true;
            this.gffpdmLable.Location = new System.Drawing.Point(294, 491);
            this.gffpdmLable.Name = "gffpdmLable";
            this.gffpdmLable.Size = new System.Drawing.Size(0, 12);
            this.gffpdmLable.TabIndex = 63;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(162, 491);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(131, 12);
            this.label20.TabIndex = 61;
            this.label20.Text = "对应蓝字专用发票代码:";
            // 
            // wdkcheck
            // 
            this.wdkcheck.AutoSize = true;
            this.wdkcheck.Enabled = false;
            this.wdkcheck.Location = new System.Drawing.Point(221, 471);
            this.wdkcheck.Name = "wdkcheck";
            this.wdkcheck.Size = new System.Drawing.Size(15, 14);
            this.wdkcheck.TabIndex = 60;
            this.wdkcheck.UseVisualStyleBackColor = true;
            // 
            // ydkcheck
            // 
            this.ydkcheck.AutoSize = true;
            this.ydkcheck.Checked = true;
            this.ydkcheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ydkcheck.Enabled = false;
            this.ydkcheck.Location = new System.Drawing.Point(221, 446);
            this.ydkcheck.Name = "ydkcheck";
            this.ydkcheck.Size = new System.Drawing.Size(15, 14);
            this.ydkcheck.TabIndex = 59;
            this.ydkcheck.UseVisualStyleBackColor = true;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(162, 471);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(53, 12);
            this.label19.TabIndex = 58;
            this.label19.Text = "2.未抵扣";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(162, 446);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(53, 12);
            this.label18.TabIndex = 57;
            this.label18.Text = "1.已抵扣";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(143, 424);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(233, 12);
            this.label17.TabIndex = 56;
            this.label17.Text = "对应蓝字专用发票抵扣增值税销项税额情况";
            // 
            // gfcheck
            // 
            this.gfcheck.AutoSize = true;
            this.gfcheck.Checked = true;
            this.gfcheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.gfcheck.Enabled = false;
            this.gfcheck.Location = new System.Drawing.Point(191, 400);
            this.gfcheck.Name = "gfcheck";
            this.gfcheck.Size = new System.Drawing.Size(15, 14);
            this.gfcheck.TabIndex = 55;
            this.gfcheck.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.Location = new System.Drawing.Point(115, 400);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(70, 12);
            this.label6.TabIndex = 54;
            this.label6.Text = "一、购买方";
            // 
            // lable
            // 
            this.lable.AutoSize = true;
            this.lable.Location = new System.Drawing.Point(44, 473);
            this.lable.Name = "lable";
            this.lable.Size = new System.Drawing.Size(29, 12);
            this.lable.TabIndex = 53;
            this.lable.Text = "合计";
            // 
            // hj
            // 
            this.hj.AutoSize = true;
            this.hj.Location = new System.Drawing.Point(162, 378);
            this.hj.Name = "hj";
            this.hj.Size = new System.Drawing.Size(29, 12);
            this.hj.TabIndex = 51;
            this.hj.Text = "合计";
            // 
            // gfsbhLable
            // 
            this.gfsbhLable.AutoSize = true;
            this.gfsbhLable.Location = new System.Drawing.Point(524, 153);
            this.gfsbhLable.Name = "gfsbhLable";
            this.gfsbhLable.Size = new System.Drawing.Size(0, 12);
            this.gfsbhLable.TabIndex = 50;
            // 
            // xfsbhLable
            // 
            this.xfsbhLable.AutoSize = true;
            this.xfsbhLable.Location = new System.Drawing.Point(227, 153);
            this.xfsbhLable.Name = "xfsbhLable";
            this.xfsbhLable.Size = new System.Drawing.Size(0, 12);
            this.xfsbhLable.TabIndex = 49;
            // 
            // gfmcLable
            // 
            this.gfmcLable.Location = new System.Drawing.Point(524, 86);
            this.gfmcLable.Name = "gfmcLable";
            this.gfmcLable.Size = new System.Drawing.Size(161, 48);
            this.gfmcLable.TabIndex = 48;
            // 
            // xfmcLable
            // 
            this.xfmcLable.Location = new System.Drawing.Point(227, 86);
            this.xfmcLable.Name = "xfmcLable";
            this.xfmcLable.Size = new System.Drawing.Size(142, 48);
            this.xfmcLable.TabIndex = 47;
            // 
            // spmc8Lable
            // 
            this.spmc8Lable.AutoSize = true;
            this.spmc8Lable.Location = new System.Drawing.Point(112, 353);
            this.spmc8Lable.Name = "spmc8Lable";
            this.spmc8Lable.Size = new System.Drawing.Size(0, 12);
            this.spmc8Lable.TabIndex = 46;
            // 
            // spmc7Lable
            // 
            this.spmc7Lable.AutoSize = true;
            this.spmc7Lable.Location = new System.Drawing.Point(112, 332);
            this.spmc7Lable.Name = "spmc7Lable";
            this.spmc7Lable.Size = new System.Drawing.Size(0, 12);
            this.spmc7Lable.TabIndex = 45;
            // 
            // spmc6Lable
            // 
            this.spmc6Lable.AutoSize = true;
            this.spmc6Lable.Location = new System.Drawing.Point(112, 311);
            this.spmc6Lable.Name = "spmc6Lable";
            this.spmc6Lable.Size = new System.Drawing.Size(0, 12);
            this.spmc6Lable.TabIndex = 44;
            // 
            // spmc5Lable
            // 
            this.spmc5Lable.AutoSize = true;
            this.spmc5Lable.Location = new System.Drawing.Point(112, 290);
            this.spmc5Lable.Name = "spmc5Lable";
            this.spmc5Lable.Size = new System.Drawing.Size(0, 12);
            this.spmc5Lable.TabIndex = 43;
            // 
            // spmc4Lable
            // 
            this.spmc4Lable.AutoSize = true;
            this.spmc4Lable.Location = new System.Drawing.Point(112, 269);
            this.spmc4Lable.Name = "spmc4Lable";
            this.spmc4Lable.Size = new System.Drawing.Size(0, 12);
            this.spmc4Lable.TabIndex = 42;
            // 
            // spmc3Lable
            // 
            this.spmc3Lable.AutoSize = true;
            this.spmc3Lable.Location = new System.Drawing.Point(112, 247);
            this.spmc3Lable.Name = "spmc3Lable";
            this.spmc3Lable.Size = new System.Drawing.Size(0, 12);
            this.spmc3Lable.TabIndex = 41;
            // 
            // spmc2Lable
            // 
            this.spmc2Lable.AutoSize = true;
            this.spmc2Lable.Location = new System.Drawing.Point(112, 226);
            this.spmc2Lable.Name = "spmc2Lable";
            this.spmc2Lable.Size = new System.Drawing.Size(0, 12);
            this.spmc2Lable.TabIndex = 40;
            // 
            // spse1Lable
            // 
            this.spse1Lable.AutoSize = true;
            this.spse1Lable.Location = new System.Drawing.Point(643, 205);
            this.spse1Lable.Name = "spse1Lable";
            this.spse1Lable.Size = new System.Drawing.Size(0, 12);
            this.spse1Lable.TabIndex = 39;
            // 
            // spsn1Lable
            // 
            this.spsn1Lable.AutoSize = true;
            this.spsn1Lable.Location = new System.Drawing.Point(586, 205);
            this.spsn1Lable.Name = "spsn1Lable";
            this.spsn1Lable.Size = new System.Drawing.Size(0, 12);
            this.spsn1Lable.TabIndex = 38;
            // 
            // spje1Lable
            // 
            this.spje1Lable.AutoSize = true;
            this.spje1Lable.Location = new System.Drawing.Point(531, 205);
            this.spje1Lable.Name = "spje1Lable";
            this.spje1Lable.Size = new System.Drawing.Size(0, 12);
            this.spje1Lable.TabIndex = 37;
            // 
            // spdj1Lable
            // 
            this.spdj1Lable.AutoSize = true;
            this.spdj1Lable.Location = new System.Drawing.Point(452, 205);
            this.spdj1Lable.Name = "spdj1Lable";
            this.spdj1Lable.Size = new System.Drawing.Size(0, 12);
            this.spdj1Lable.TabIndex = 36;
            // 
            // spsl1Lable
            // 
            this.spsl1Lable.AutoSize = true;
            this.spsl1Lable.Location = new System.Drawing.Point(401, 205);
            this.spsl1Lable.Name = "spsl1Lable";
            this.spsl1Lable.Size = new System.Drawing.Size(0, 12);
            this.spsl1Lable.TabIndex = 35;
            // 
            // spmc1Lable
            // 
            this.spmc1Lable.AutoSize = true;
            this.spmc1Lable.Location = new System.Drawing.Point(112, 205);
            this.spmc1Lable.Name = "spmc1Lable";
            this.spmc1Lable.Size = new System.Drawing.Size(0, 12);
            this.spmc1Lable.TabIndex = 34;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(640, 186);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(29, 12);
            this.label16.TabIndex = 33;
            this.label16.Text = "税额";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(598, 186);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(29, 12);
            this.label15.TabIndex = 32;
            this.label15.Text = "税率";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(531, 186);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(29, 12);
            this.label14.TabIndex = 31;
            this.label14.Text = "金额";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(452, 182);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(29, 12);
            this.label13.TabIndex = 30;
            this.label13.Text = "单价";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(401, 182);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(29, 12);
            this.label12.TabIndex = 29;
            this.label12.Text = "数量";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(112, 186);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(113, 12);
            this.label11.TabIndex = 28;
            this.label11.Text = "获取(劳务服务)名称";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(44, 240);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(55, 62);
            this.label10.TabIndex = 21;
            this.label10.Text = "开具红字专用发票内容";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(434, 153);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(77, 12);
            this.label9.TabIndex = 19;
            this.label9.Text = "纳税人识别号";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(434, 108);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(29, 12);
            this.label8.TabIndex = 18;
            this.label8.Text = "名称";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(380, 127);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(41, 12);
            this.label7.TabIndex = 15;
            this.label7.Text = "购买方";
            // 
            // rqLabe
            // 
            this.rqLabe.AutoSize = true;
            this.rqLabe.Location = new System.Drawing.Point(125, 58);
            this.rqLabe.Name = "rqLabe";
            this.rqLabe.Size = new System.Drawing.Size(65, 12);
            this.rqLabe.TabIndex = 12;
            this.rqLabe.Text = "2017-07-25";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(108, 153);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 12);
            this.label5.TabIndex = 11;
            this.label5.Text = "纳税人识别号";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(108, 108);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 12);
            this.label4.TabIndex = 10;
            this.label4.Text = "名称";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(44, 127);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 7;
            this.label3.Text = "销售方";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(60, 58);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "填开日期:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(187, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(289, 19);
            this.label1.TabIndex = 0;
            this.label1.Text = "开具红字增值税专用发票信息表";
            // 
            // button2
            // 
            this.button2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(156)))), ((int)(((byte)(255)))));
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button2.ForeColor = System.Drawing.Color.White;
            this.button2.Location = new System.Drawing.Point(481, 7);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(69, 30);
            this.button2.TabIndex = 96;
            this.button2.Text = "导入";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(171, 16);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(59, 12);
            this.label27.TabIndex = 91;
            this.label27.Text = "文件路径:";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(236, 12);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(216, 21);
            this.textBox1.TabIndex = 95;
            // 
            // comboBox2
            // 
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Items.AddRange(new object[] {
            "已抵扣",
            "未抵扣"});
            this.comboBox2.Location = new System.Drawing.Point(95, 13);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(62, 20);
            this.comboBox2.TabIndex = 94;
            this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "购买方",
            "销售方"});
            this.comboBox1.Location = new System.Drawing.Point(9, 13);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(62, 20);
            this.comboBox1.TabIndex = 93;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(156)))), ((int)(((byte)(255)))));
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.ForeColor = System.Drawing.Color.White;
            this.button1.Location = new System.Drawing.Point(582, 6);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(70, 30);
            this.button1.TabIndex = 92;
            this.button1.Text = "打印";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(245)))), ((int)(((byte)(255)))));
            this.panel2.Controls.Add(this.comboBox1);
            this.panel2.Controls.Add(this.button1);
            this.panel2.Controls.Add(this.button2);
            this.panel2.Controls.Add(this.comboBox2);
            this.panel2.Controls.Add(this.textBox1);
            this.panel2.Controls.Add(this.label27);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(745, 54);
            this.panel2.TabIndex = 97;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.panel1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 54);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(745, 750);
            this.panel3.TabIndex = 98;
            // 
            // hxControl13
            // 
            this.hxControl13.BackColor = System.Drawing.Color.White;
            this.hxControl13.Location = new System.Drawing.Point(500, 734);
            this.hxControl13.Name = "hxControl13";
            this.hxControl13.Size = new System.Drawing.Size(200, 1);
            this.hxControl13.TabIndex = 124;
            // 
            // hxControl12
            // 
            this.hxControl12.BackColor = System.Drawing.Color.White;
            this.hxControl12.Location = new System.Drawing.Point(37, 664);
            this.hxControl12.Name = "hxControl12";
            this.hxControl12.Size = new System.Drawing.Size(664, 1);
            this.hxControl12.TabIndex = 75;
            // 
            // hxControl10
            // 
            this.hxControl10.BackColor = System.Drawing.Color.White;
            this.hxControl10.Location = new System.Drawing.Point(489, 554);
            this.hxControl10.Name = "hxControl10";
            this.hxControl10.Size = new System.Drawing.Size(150, 1);
            this.hxControl10.TabIndex = 73;
            // 
            // hxControl11
            // 
            this.hxControl11.BackColor = System.Drawing.Color.White;
            this.hxControl11.Location = new System.Drawing.Point(296, 554);
            this.hxControl11.Name = "hxControl11";
            this.hxControl11.Size = new System.Drawing.Size(150, 1);
            this.hxControl11.TabIndex = 70;
            // 
            // hxControl9
            // 
            this.hxControl9.BackColor = System.Drawing.Color.White;
            this.hxControl9.Location = new System.Drawing.Point(489, 506);
            this.hxControl9.Name = "hxControl9";
            this.hxControl9.Size = new System.Drawing.Size(150, 1);
            this.hxControl9.TabIndex = 65;
            // 
            // hxControl8
            // 
            this.hxControl8.BackColor = System.Drawing.Color.White;
            this.hxControl8.Location = new System.Drawing.Point(296, 506);
            this.hxControl8.Name = "hxControl8";
            this.hxControl8.Size = new System.Drawing.Size(150, 1);
            this.hxControl8.TabIndex = 62;
            // 
            // hxControl7
            // 
            this.hxControl7.BackColor = System.Drawing.Color.White;
            this.hxControl7.Location = new System.Drawing.Point(37, 561);
            this.hxControl7.Name = "hxControl7";
            this.hxControl7.Size = new System.Drawing.Size(664, 1);
            this.hxControl7.TabIndex = 52;
            // 
            // sxControl12
            // 
            this.sxControl12.Location = new System.Drawing.Point(633, 178);
            this.sxControl12.Name = "sxControl12";
            this.sxControl12.Size = new System.Drawing.Size(1, 216);
            this.sxControl12.TabIndex = 27;
            // 
            // sxControl11
            // 
            this.sxControl11.Location = new System.Drawing.Point(579, 178);
            this.sxControl11.Name = "sxControl11";
            this.sxControl11.Size = new System.Drawing.Size(1, 216);
            this.sxControl11.TabIndex = 26;
            // 
            // sxControl10
            // 
            this.sxControl10.Location = new System.Drawing.Point(524, 178);
            this.sxControl10.Name = "sxControl10";
            this.sxControl10.Size = new System.Drawing.Size(1, 216);
            this.sxControl10.TabIndex = 25;
            // 
            // sxControl9
            // 
            this.sxControl9.Location = new System.Drawing.Point(445, 178);
            this.sxControl9.Name = "sxControl9";
            this.sxControl9.Size = new System.Drawing.Size(1, 216);
            this.sxControl9.TabIndex = 24;
            // 
            // sxControl8
            // 
            this.sxControl8.Location = new System.Drawing.Point(394, 178);
            this.sxControl8.Name = "sxControl8";
            this.sxControl8.Size = new System.Drawing.Size(1, 216);
            this.sxControl8.TabIndex = 23;
            // 
            // hxControl6
            // 
            this.hxControl6.BackColor = System.Drawing.Color.White;
            this.hxControl6.Location = new System.Drawing.Point(105, 201);
            this.hxControl6.Name = "hxControl6";
            this.hxControl6.Size = new System.Drawing.Size(596, 1);
            this.hxControl6.TabIndex = 22;
            // 
            // hxControl5
            // 
            this.hxControl5.BackColor = System.Drawing.Color.White;
            this.hxControl5.Location = new System.Drawing.Point(37, 393);
            this.hxControl5.Name = "hxControl5";
            this.hxControl5.Size = new System.Drawing.Size(664, 1);
            this.hxControl5.TabIndex = 20;
            // 
            // sxControl7
            // 
            this.sxControl7.Location = new System.Drawing.Point(517, 83);
            this.sxControl7.Name = "sxControl7";
            this.sxControl7.Size = new System.Drawing.Size(1, 96);
            this.sxControl7.TabIndex = 17;
            // 
            // hxControl4
            // 
            this.hxControl4.BackColor = System.Drawing.Color.White;
            this.hxControl4.Location = new System.Drawing.Point(427, 137);
            this.hxControl4.Name = "hxControl4";
            this.hxControl4.Size = new System.Drawing.Size(274, 1);
            this.hxControl4.TabIndex = 16;
            // 
            // sxControl6
            // 
            this.sxControl6.Location = new System.Drawing.Point(427, 82);
            this.sxControl6.Name = "sxControl6";
            this.sxControl6.Size = new System.Drawing.Size(1, 96);
            this.sxControl6.TabIndex = 14;
            // 
            // sxControl5
            // 
            this.sxControl5.Location = new System.Drawing.Point(375, 82);
            this.sxControl5.Name = "sxControl5";
            this.sxControl5.Size = new System.Drawing.Size(1, 96);
            this.sxControl5.TabIndex = 13;
            // 
            // hxControl3
            // 
            this.hxControl3.BackColor = System.Drawing.Color.White;
            this.hxControl3.Location = new System.Drawing.Point(106, 137);
            this.hxControl3.Name = "hxControl3";
            this.hxControl3.Size = new System.Drawing.Size(269, 1);
            this.hxControl3.TabIndex = 9;
            // 
            // sxControl4
            // 
            this.sxControl4.Location = new System.Drawing.Point(213, 82);
            this.sxControl4.Name = "sxControl4";
            this.sxControl4.Size = new System.Drawing.Size(1, 96);
            this.sxControl4.TabIndex = 8;
            // 
            // sxControl3
            // 
            this.sxControl3.Location = new System.Drawing.Point(105, 82);
            this.sxControl3.Name = "sxControl3";
            this.sxControl3.Size = new System.Drawing.Size(1, 583);
            this.sxControl3.TabIndex = 6;
            // 
            // sxControl2
            // 
            this.sxControl2.Location = new System.Drawing.Point(701, 82);
            this.sxControl2.Name = "sxControl2";
            this.sxControl2.Size = new System.Drawing.Size(1, 583);
            this.sxControl2.TabIndex = 5;
            // 
            // hxControl2
            // 
            this.hxControl2.BackColor = System.Drawing.Color.White;
            this.hxControl2.Location = new System.Drawing.Point(37, 178);
            this.hxControl2.Name = "hxControl2";
            this.hxControl2.Size = new System.Drawing.Size(664, 1);
            this.hxControl2.TabIndex = 4;
            // 
            // sxControl1
            // 
            this.sxControl1.Location = new System.Drawing.Point(37, 82);
            this.sxControl1.Name = "sxControl1";
            this.sxControl1.Size = new System.Drawing.Size(1, 583);
            this.sxControl1.TabIndex = 3;
            // 
            // hxControl1
            // 
            this.hxControl1.BackColor = System.Drawing.Color.White;
            this.hxControl1.Location = new System.Drawing.Point(37, 82);
            this.hxControl1.Name = "hxControl1";
            this.hxControl1.Size = new System.Drawing.Size(664, 1);
            this.hxControl1.TabIndex = 2;
            // 
            // PrintControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Name = "PrintControl";
            this.Size = new System.Drawing.Size(745, 804);
            this.Load += new System.EventHandler(this.PrintControl_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label hjseLable;
        private System.Windows.Forms.Label hjjeLable;
        private System.Windows.Forms.Label label65;
        private System.Windows.Forms.Label label64;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.Label spse8Lable;
        private System.Windows.Forms.Label spsn8Lable;
        private System.Windows.Forms.Label spje8Lable;
        private System.Windows.Forms.Label spdj8Lable;
        private System.Windows.Forms.Label spsl8Lable;
        private System.Windows.Forms.Label spse7Lable;
        private System.Windows.Forms.Label spsn7Lable;
        private System.Windows.Forms.Label spje7Lable;
        private System.Windows.Forms.Label spdj7Lable;
        private System.Windows.Forms.Label spsl7Lable;
        private System.Windows.Forms.Label spse6Lable;
        private System.Windows.Forms.Label spsn6Lable;
        private System.Windows.Forms.Label spje6Lable;
        private System.Windows.Forms.Label spdj6Lable;
        private System.Windows.Forms.Label spsl6Lable;
        private System.Windows.Forms.Label spse5Lable;
        private System.Windows.Forms.Label spsn5Lable;
        private System.Windows.Forms.Label spje5Lable;
        private System.Windows.Forms.Label spdj5Lable;
        private System.Windows.Forms.Label spsl5Lable;
        private System.Windows.Forms.Label spse4Lable;
        private System.Windows.Forms.Label spsn4Lable;
        private System.Windows.Forms.Label spje4Lable;
        private System.Windows.Forms.Label spdj4Lable;
        private System.Windows.Forms.Label spsl4Lable;
        private System.Windows.Forms.Label spse3Lable;
        private System.Windows.Forms.Label spsn3Lable;
        private System.Windows.Forms.Label spje3Lable;
        private System.Windows.Forms.Label spdj3Lable;
        private System.Windows.Forms.Label spsl3Lable;
        private System.Windows.Forms.Label spse2Lable;
        private System.Windows.Forms.Label spsn2Lable;
        private System.Windows.Forms.Label spje2Lable;
        private System.Windows.Forms.Label spdj2Lable;
        private System.Windows.Forms.Label spsl2Lable;
        private System.Windows.Forms.Label bhLable;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label23;
        private SellaVia.XxbglgjLauncher.From.Control.HxControl hxControl12;
        private System.Windows.Forms.Label xffphmLable;
        private SellaVia.XxbglgjLauncher.From.Control.HxControl hxControl10;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label xffpdmLable;
        private SellaVia.XxbglgjLauncher.From.Control.HxControl hxControl11;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.CheckBox xfcheck;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label gffphmLable;
        private SellaVia.XxbglgjLauncher.From.Control.HxControl hxControl9;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label gffpdmLable;
        private SellaVia.XxbglgjLauncher.From.Control.HxControl hxControl8;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.CheckBox wdkcheck;
        private System.Windows.Forms.CheckBox ydkcheck;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.CheckBox gfcheck;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lable;
        private SellaVia.XxbglgjLauncher.From.Control.HxControl hxControl7;
        private System.Windows.Forms.Label hj;
        private System.Windows.Forms.Label gfsbhLable;
        private System.Windows.Forms.Label xfsbhLable;
        private System.Windows.Forms.Label gfmcLable;
        private System.Windows.Forms.Label xfmcLable;
        private System.Windows.Forms.Label spmc8Lable;
        private System.Windows.Forms.Label spmc7Lable;
        private System.Windows.Forms.Label spmc6Lable;
        private System.Windows.Forms.Label spmc5Lable;
        private System.Windows.Forms.Label spmc4Lable;
        private System.Windows.Forms.Label spmc3Lable;
        private System.Windows.Forms.Label spmc2Lable;
        private System.Windows.Forms.Label spse1Lable;
        private System.Windows.Forms.Label spsn1Lable;
        private System.Windows.Forms.Label spje1Lable;
        private System.Windows.Forms.Label spdj1Lable;
        private System.Windows.Forms.Label spsl1Lable;
        private System.Windows.Forms.Label spmc1Lable;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private SellaVia.XxbglgjLauncher.From.Control.SxControl sxControl12;
        private SellaVia.XxbglgjLauncher.From.Control.SxControl sxControl11;
        private SellaVia.XxbglgjLauncher.From.Control.SxControl sxControl10;
        private SellaVia.XxbglgjLauncher.From.Control.SxControl sxControl9;
        private SellaVia.XxbglgjLauncher.From.Control.SxControl sxControl8;
        private SellaVia.XxbglgjLauncher.From.Control.HxControl hxControl6;
        private System.Windows.Forms.Label label10;
        private SellaVia.XxbglgjLauncher.From.Control.HxControl hxControl5;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private SellaVia.XxbglgjLauncher.From.Control.SxControl sxControl7;
        private SellaVia.XxbglgjLauncher.From.Control.HxControl hxControl4;
        private System.Windows.Forms.Label label7;
        private SellaVia.XxbglgjLauncher.From.Control.SxControl sxControl6;
        private SellaVia.XxbglgjLauncher.From.Control.SxControl sxControl5;
        private System.Windows.Forms.Label rqLabe;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private SellaVia.XxbglgjLauncher.From.Control.HxControl hxControl3;
        private SellaVia.XxbglgjLauncher.From.Control.SxControl sxControl4;
        private System.Windows.Forms.Label label3;
        private SellaVia.XxbglgjLauncher.From.Control.SxControl sxControl3;
        private SellaVia.XxbglgjLauncher.From.Control.SxControl sxControl2;
        private SellaVia.XxbglgjLauncher.From.Control.HxControl hxControl2;
        private SellaVia.XxbglgjLauncher.From.Control.SxControl sxControl1;
        private SellaVia.XxbglgjLauncher.From.Control.HxControl hxControl1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label31;
        private SellaVia.XxbglgjLauncher.From.Control.HxControl hxControl13;
        private System.Windows.Forms.Label label30;
        private SellaVia.GDISkin.Controls.ButtonControl.ColorBtn button2;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.ComboBox comboBox1;
        private SellaVia.GDISkin.Controls.ButtonControl.ColorBtn button1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
    }
}
