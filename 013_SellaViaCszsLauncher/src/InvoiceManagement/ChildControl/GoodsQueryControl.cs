/*
 * Shows goods records found across all of the logged-in user's yearly SQLite databases in a grid,
 * and exports the shown rows to a GB2312 XML file. LoadData must run first, because automatic
 * column generation is off and it creates the bound columns. The query button does not run the
 * search itself: it stores the search as QueryAction and asks the base class to run it under an
 * overlay. The merged list is then bound to the grid. The XML export reads that same bound list
 * back, so it only works after a query has filled the grid.
 */
using SellaVia.Cszs.Business.InvoiceManagement;
using SellaVia.Cszs.Business.LauncherForm;
using SellaVia.Cszs.Business.UserLogin;
using SellaVia.Cszs.Mode.Config;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.GDISkin.Enum;
using SellaVia.GDISkin.Helper;
using SellaVia.ImportInvoiceLauncher.LauncherForm.InvoiceManagement;
using SellaVia.SkpSdkApi.SkpApi.FPQueryMode;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace SellaVia.Cszs.Launcher.InvoiceManagement.ChildControl
{
    /// <summary>
    /// 商品查询界面
    /// </summary>
    public class GoodsQueryControl : BaseQueryExportControl
    {
        private Panel panel4;
        private Label label8;
        private Panel panel1;
        private Label label9;
        private Panel panel3;
        private Panel panel2;
        private Panel ContentPanle;
        private DataGridView dataGridView;
        private TextBox spmcTb;
        private Label label1;
        private TextBox spbmTb;
        private Label label3;
        private Button imageButton1;
        private Button exportXmlBtn;
        private Button queryBtn;
        private IContainer components = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public GoodsQueryControl()
        {
            this.InitializeComponent();
            // The grid, the content panel and imageButton1 go to the base class setup;
            // imageButton1 gets no Click handler in this control.
            InitializeData(this.dataGridView, this.ContentPanle, imageButton1);
            this.ExportSheetName = "商品信息";
        }

        /// <summary>
        /// 加载界面
        /// </summary>
        public void LoadData()
        {
            this.dataGridView.AutoGenerateColumns = false;
            // Titles and bound property names are paired by position, so a new column must be
            // added to both pipe-separated strings in the same place.
            GrideViewHelper.CreateColumn(this.dataGridView, "商品名称|商品税目|单位|规格型号|税率|含税标志|商品编码|纳税人自行编码|优惠政策标识|0税率标识|增值税特殊管理", "spmc|spsm|dw|ggxh|Dis_sl|hsbz|spbm|zxbm|yhzcbs_dis|slbs_dis|zzstsgl", "100|100|79|134|128|108|80|118");
            this.dataGridView.Text = "商品信息";
        }

        #region 按钮点击事件
        /// <summary>
        /// 查询按钮点击事件
        /// </summary>
        private void queryBtn_Click(object sender, EventArgs e)
        {
            // The login is read once, before QueryAction is built, and the closure uses that
            // captured object.
            UserLoginMode UserLogin = StartFormPluginHost.GetSingleton().SkpLogin;
            QueryAction = new Action(() =>
            {
                List<T_Jcspml> queryResult = new List<T_Jcspml>();
                foreach (var z in UserLogin.GetYearDb())
                {
                    var connectDir = UserLoginBusiness.GetSqliteFilePath(z, UserLogin.GetPersionDir(), UserLogin.Skpbh);
                    // A year with no database file on disk is skipped instead of failing the whole
                    // query.
                    if (!File.Exists(connectDir))
                    {
                        continue;
                    }
                    var jdcSpList = FpBusinessBase.JdcSpmlFormat(FpBusinessBase.QueryJdcJcspml(spbmTb.Text.Trim(), spmcTb.Text.Trim(), UserLoginBusiness.GetSqliteConnectStr(connectDir)));
                    List<T_Jcspml> jcSpList = FpBusinessBase.QueryJcspml(spbmTb.Text.Trim(), spmcTb.Text.Trim(), UserLoginBusiness.GetSqliteConnectStr(connectDir)).ToList();
                    // The vehicle-goods rows come before the general rows, so when both have the
                    // same spbm the vehicle row is the one kept.
                    jdcSpList.AddRange(jcSpList);
                    //去重
                    foreach (var jc in jdcSpList)
                    {
                        // Rows are de-duplicated by spbm across all years, keeping the first one
                        // found; if two years both hold code X, the row from the year listed first
                        // by GetYearDb is kept.
                        if (queryResult.Find(p => p.spbm == jc.spbm) == null)
                        {
                            queryResult.Add(jc);
                        }
                    }
                }
                Action action = new Action(() =>
                {
                    this.dataGridView.DataSource = queryResult;
                });
                // The DataSource assignment goes through InvokeHelper, onto this control's thread.
                InvokeHelper.InvokeAction(this, action);
            });
            // The overlay covers the fourth ancestor, so this control must sit at least four
            // parents deep.
            this.QueryDataWithOpaqueLayer(Parent.Parent.Parent.Parent);
        }

        /// <summary>
        /// 导出xml点击事件
        /// </summary>
        private void exportXmlBtn_Click(object sender, EventArgs e)
        {
            if (this.dataGridView.DataSource == null)
            {
                return;
            }
            string filepath = "";
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.DefaultExt = "xml";
                sfd.Filter = "xml文件|*.xml";
                sfd.FileName = LoadDataGridView.Text;
                sfd.Title = "请您选择导出文件保存路径";
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    filepath = sfd.FileName;
                    // If CheckFiles rejects the chosen path, a toast names the file and the export
                    // stops.
                    if (!SellaVia.Common.Util.Helpers.ExcleHelper.CheckFiles(filepath))
                    {
                        Control control = this;
                        NotifacionHelper.ShowCszsToast(ref control, "文件被站用，请关闭文件 " + filepath, NotifacionMessage.WarColor, DirectionEnum.Center, 2000);
                        return;
                    }
                }
                else
                {
                    return;
                }
            }
            // The XML is written to a .hytemp file and then moved onto the real name. Any old temp
            // file and the old target are deleted first, because File.Move fails when the
            // destination already exists.
            if (File.Exists(filepath + ".hytemp"))
            {
                File.Delete(filepath + ".hytemp");
            }
            if (File.Exists(filepath))
            {
                File.Delete(filepath);
            }
            // The cast expects the grid to hold the List<T_Jcspml> bound by the query.
            string xmlStr = FpBusinessBase.ExportJcspbmXml((List<T_Jcspml>)this.dataGridView.DataSource);
            File.WriteAllText(filepath + ".hytemp", xmlStr, Encoding.GetEncoding("GB2312"));
            File.Move(filepath + ".hytemp", filepath);
            NotifacionHelper.SellaViaMessageBox(this, "导出成功 " + filepath);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Panels docked to the top stack in reverse order of adding, so the search bar appears
        /// above the separator label and the results header, and the grid fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GoodsQueryControl));
            this.panel4 = new Panel();
            this.queryBtn = new Button();
            this.label8 = new Label();
            this.panel1 = new Panel();
            this.spmcTb = new TextBox();
            this.label1 = new Label();
            this.spbmTb = new TextBox();
            this.label3 = new Label();
            this.label9 = new Label();
            this.panel3 = new Panel();
            this.imageButton1 = new Button();
            this.exportXmlBtn = new Button();
            this.panel2 = new Panel();
            this.ContentPanle = new Panel();
            this.dataGridView = new DataGridView();
            this.panel4.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.ContentPanle.SuspendLayout();
            ((ISupportInitialize)this.dataGridView).BeginInit();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.queryBtn);
            this.panel4.Dock = DockStyle.Right;
            this.panel4.Location = new Point(1242, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(93, 78);
            this.panel4.TabIndex = 18;
            // 
            // queryBtn
            // 
            this.queryBtn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.queryBtn.BackColor = Color.FromArgb(50, 156, 255);
            this.queryBtn.FlatStyle = FlatStyle.Flat;
            this.queryBtn.Font = new Font("宋体", 9F);
            this.queryBtn.ForeColor = Color.White;
            this.queryBtn.Location = new Point(8, 8);
            this.queryBtn.Name = "queryBtn";
            this.queryBtn.Size = new Size(77, 63);
            this.queryBtn.TabIndex = 35;
            this.queryBtn.Text = "查询";
            this.queryBtn.UseVisualStyleBackColor = false;
            this.queryBtn.Click += new EventHandler(this.queryBtn_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = Color.FromArgb(241, 245, 255);
            this.label8.Dock = DockStyle.Top;
            this.label8.Location = new Point(0, 78);
            this.label8.Name = "label8";
            this.label8.Size = new Size(1895, 12);
            this.label8.TabIndex = 1;
            this.label8.Text = resources.GetString("label8.Text");
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.FromArgb(241, 245, 255);
            this.panel1.Controls.Add(this.spmcTb);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.spbmTb);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(1335, 78);
            this.panel1.TabIndex = 0;
            // 
            // spmcTb
            // 
            this.spmcTb.Location = new Point(283, 37);
            this.spmcTb.Name = "spmcTb";
            this.spmcTb.Size = new Size(120, 21);
            this.spmcTb.TabIndex = 22;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(212, 46);
            this.label1.Name = "label1";
            this.label1.Size = new Size(65, 12);
            this.label1.TabIndex = 21;
            this.label1.Text = "商品名称：";
            // 
            // spbmTb
            // 
            this.spbmTb.Location = new Point(82, 37);
            this.spbmTb.Name = "spbmTb";
            this.spbmTb.Size = new Size(120, 21);
            this.spbmTb.TabIndex = 20;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(11, 46);
            this.label3.Name = "label3";
            this.label3.Size = new Size(65, 12);
            this.label3.TabIndex = 19;
            this.label3.Text = "商品编码：";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(18, 16);
            this.label9.Name = "label9";
            this.label9.Size = new Size(53, 12);
            this.label9.TabIndex = 2;
            this.label9.Text = "查询结果";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.imageButton1);
            this.panel3.Controls.Add(this.exportXmlBtn);
            this.panel3.Dock = DockStyle.Right;
            this.panel3.Location = new Point(976, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(359, 58);
            this.panel3.TabIndex = 3;
            // 
            // imageButton1
            // 
            this.imageButton1.BackColor = Color.FromArgb(50, 156, 255);
            this.imageButton1.FlatStyle = FlatStyle.Flat;
            this.imageButton1.Font = new Font("宋体", 9F);
            this.imageButton1.ForeColor = Color.White;
            this.imageButton1.Location = new Point(14, 10);
            this.imageButton1.Name = "imageButton1";
            this.imageButton1.Size = new Size(131, 36);
            this.imageButton1.TabIndex = 14;
            this.imageButton1.Text = "导出excle";
            this.imageButton1.UseVisualStyleBackColor = false;
            // 
            // exportXmlBtn
            // 
            this.exportXmlBtn.BackColor = Color.FromArgb(50, 156, 255);
            this.exportXmlBtn.FlatStyle = FlatStyle.Flat;
            this.exportXmlBtn.Font = new Font("宋体", 9F);
            this.exportXmlBtn.ForeColor = Color.White;
            this.exportXmlBtn.Location = new Point(174, 10);
            this.exportXmlBtn.Name = "exportXmlBtn";
            this.exportXmlBtn.Size = new Size(173, 36);
            this.exportXmlBtn.TabIndex = 13;
            this.exportXmlBtn.Text = "导出xml(增值税类商品编码)";
            this.exportXmlBtn.UseVisualStyleBackColor = false;
            this.exportXmlBtn.Click += new EventHandler(this.exportXmlBtn_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.FromArgb(241, 245, 255);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.label9);
            this.panel2.Dock = DockStyle.Top;
            this.panel2.Location = new Point(0, 90);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(1335, 58);
            this.panel2.TabIndex = 3;
            // 
            // ContentPanle
            // 
            this.ContentPanle.BackColor = Color.FromArgb(241, 245, 255);
            this.ContentPanle.Controls.Add(this.dataGridView);
            this.ContentPanle.Controls.Add(this.panel2);
            this.ContentPanle.Controls.Add(this.label8);
            this.ContentPanle.Controls.Add(this.panel1);
            this.ContentPanle.Dock = DockStyle.Fill;
            this.ContentPanle.Location = new Point(0, 0);
            this.ContentPanle.Name = "ContentPanle";
            this.ContentPanle.Size = new Size(1335, 760);
            this.ContentPanle.TabIndex = 3;
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.BackgroundColor = Color.FromArgb(241, 245, 255);
            this.dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Dock = DockStyle.Fill;
            this.dataGridView.Location = new Point(0, 148);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowTemplate.Height = 23;
            this.dataGridView.Size = new Size(1335, 612);
            this.dataGridView.TabIndex = 4;
            // 
            // GoodsQueryControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.ContentPanle);
            this.Name = "GoodsQueryControl";
            this.Size = new Size(1335, 760);
            this.panel4.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ContentPanle.ResumeLayout(false);
            this.ContentPanle.PerformLayout();
            ((ISupportInitialize)this.dataGridView).EndInit();
            this.ResumeLayout(false);
        }
    }
}
