/*
 * Shows a red-letter VAT invoice information form on screen and prints it by filling an Excel
 * template. The invoice data lives in `fp` and arrives in one of two ways. A caller can pass it to
 * `ListLode`, which hides the import bar. Otherwise the user imports an XML file: `button2_Click`
 * calls `duXml` to fill `fp` in place, then `LodeUi` copies `fp` into the labels. The two combo
 * boxes set the buyer/seller and deducted/not-deducted marks both on the checkboxes and as glyph
 * strings in `fp`; `gx` records the chosen side. Printing needs `isPrint`: `PrintAddData` writes
 * `fp` to a file, the shell prints that file, and the host form closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ExcelReport;
using SellaVia.GDISkin.Helper;
using SellaVia.XxbglgjLauncher.Mode;
using System.IO;
using System.Diagnostics;

namespace SellaVia.XxbglgjLauncher.From
{
    public partial class PrintControl : UserControl
    {
        /// <summary>
        /// The invoice model that every step here reads and writes. `duXml` and both combo handlers
        /// change its fields in place rather than creating a new one, so it must already be
        /// assigned before they run.
        /// </summary>
        public FPMode fp;
        /// <summary>
        /// Set to true only by `ListLode` or after a successful import, and cleared at the start of
        /// `duXml`. `button1_Click` refuses to print while it is false. `PrintControl_Load` also
        /// reads it to tell whether a caller has already supplied the invoice.
        /// </summary>
        private bool isPrint = false;
        private string filePanth;
        /// <summary>
        /// 1 means buyer side and 2 means seller side. It starts at 1 to match the first item of
        /// `comboBox1`. `duXml` and `comboBox1_SelectedIndexChanged` read it to decide which pair
        /// of code/number fields gets the invoice's code and number.
        /// </summary>
        private int gx=1;
        public PrintControl()
        {
            InitializeComponent();
        }
        public void ListLode(FPMode fpm)
        {
            // Supplied-invoice mode hides the import controls. The side and deduction marks
            // therefore come from `fpm` exactly as given, since no combo event will change them.
            this.button2.Visible = false;
            this.textBox1.Visible = false;
            this.label27.Visible = false;
            this.comboBox2.Visible = false;
            this.comboBox1.Visible = false;
            // `LodeUi` reads only its argument, so rendering before `fp` is assigned shows the
            // same result.
            LodeUi(fpm);
            fp = fpm;
            isPrint = true;
        }

        private void PrintControl_Load(object sender, EventArgs e)
        {
            // Selecting the first items raises both `SelectedIndexChanged` events, and both
            // handlers write to `fp`. `comboBox1` fires first, while `comboBox2` has no text yet,
            // so it marks "not deducted". Setting `comboBox2` to 已抵扣 right after switches the
            // marks to deducted.
            if (!isPrint)//单份发票
            {
                this.comboBox1.SelectedItem = comboBox1.Items[0];
                this.comboBox2.SelectedItem = comboBox2.Items[0];
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (!isPrint)
            {
                NotifacionHelper.SellaViaMessageBox(this, "未导入文件");
            }
            else
            {
                try
                {
                    // Disabled so a second click cannot start another export. It is re-enabled
                    // only on failure, because success closes the form.
                    button1.Enabled = false;
                    // The template must be written before the process starts, because the process
                    // opens that same output file.
                    PrintAddData();
                    System.Diagnostics.Process process = new Process();
                    process.StartInfo.FileName = ConfigHelper.PrintData1245Path;
                    process.StartInfo.CreateNoWindow = true;
                    process.StartInfo.WindowStyle = ProcessWindowStyle.Minimized;
                    // The shell's Print verb sends the file to the application registered for its
                    // type instead of opening it for editing.
                    process.StartInfo.Verb = "Print";
                    process.Start();
                    // `FindForm` is the form hosting this control. Setting OK before `Close` lets
                    // the caller tell a printed result from a cancel.
                    this.FindForm().DialogResult = DialogResult.OK;
                    this.FindForm().Close();
                }
                catch (Exception ex)
                {
                    // Any exception from the export or from starting the process ends here. The
                    // button comes back so the user can retry after acting on the message.
                    button1.Enabled = true;
                    NotifacionHelper.SellaViaMessageBox(this, "请先关闭当前打开的Excel再重试,或安装Excle:" + ex.Message);
                }
            }
        }
        private void button2_Click(object sender, EventArgs e)
        {
            OpenFileDialog open = new OpenFileDialog();
            // Several files can be picked, but only the first one is imported.
            open.Multiselect = true;
            open.Title = "请选择数据文件";
            open.Filter = "xml文件(*.xml)|*.xml";

            if (open.ShowDialog() == DialogResult.OK)
            {
                this.filePanth = open.FileNames[0];
            }
            else
                return;
            this.textBox1.Text = filePanth;
            try
            {
                // A missing element or a malformed date makes duXml throw. The error is reported,
                // the previous display is left unchanged and printing waits for a good import.
                duXml();
            }
            catch(Exception ex)
            {
                NotifacionHelper.SellaViaMessageBox(this, "Xml文件格式错误:" + ex);
                return;
            }
            if (fp == null)
                return;

            LodeUi(fp);
            // Reached only when `duXml` returned without throwing and `fp` is set, so printing is
            // enabled only for a fully read file.
            isPrint = true;
        }
        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Writes the marks into `ydq` and `wdk` as well as the checkboxes. `PrintAddData`
            // exports those glyph strings, not the checkbox states.
            if (this.comboBox2.Text.Trim().Equals("已抵扣"))
            {
                this.ydkcheck.Checked = true;
                this.wdkcheck.Checked = false;
                fp.wdk = "□";
                fp.ydq = "☑";
            }
            else
            {
                this.ydkcheck.Checked = false;
                this.wdkcheck.Checked = true;
                fp.wdk = "☑";
                fp.ydq = "□";
            }
        }
        /// <summary>
        /// Picking the side after import moves the blue code and number to that side's line.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.comboBox1.Text.Trim().Equals("购买方"))
            {
                this.gfcheck.Checked = true;
                this.xfcheck.Checked = false;
                // The deduction choice applies only to the buyer side. Its current text is
                // re-applied here because it may have been chosen while the seller side was
                // active.
                this.comboBox2.Visible = true;

                if (this.comboBox2.Text.Trim() == "已抵扣")
                {
                    this.ydkcheck.Checked = true;
                    this.wdkcheck.Checked = false;
                    fp.wdk = "□";
                    fp.ydq = "☑";
                }
                else
                {
                    this.ydkcheck.Checked = false;
                    this.wdkcheck.Checked = true;
                    fp.wdk = "☑";
                    fp.ydq = "□";
                }
                fp.gmf="☑";
                fp.xsf="□";
                gx = 1;
            }
            else {
                // The seller side clears both deduction marks and hides their selector. For
                // example, switching from buyer/deducted to seller leaves `ydq` and `wdk` both set
                // to "□".
                this.gfcheck.Checked = false;
                this.xfcheck.Checked = true;
                this.ydkcheck.Checked = false;
                this.wdkcheck.Checked = false;
                this.comboBox2.Visible = false;
                fp.gmf="□";
                fp.xsf="☑";
                fp.ydq = "□";
                fp.wdk = "□";
                gx = 2;
            }
            // `fpdm` stays null until an import or a caller sets it. Before that there is no code
            // or number to route, and nothing is redrawn.
            if (fp.fpdm != null)
            {
                // An all-zero code or number becomes an empty string. For example, with `gx` = 2
                // and `fpdm` "0000000000", both `xffpdm` and `gffpdm` end up empty. `duXml` and
                // `LodeUi` apply the same rule, so keep all three in step.
                string dm = fp.fpdm == "0000000000" ? "" : fp.fpdm, hm = fp.fphm == "00000000" ? "" : fp.fphm;
                fp.gffpdm = gx == 1 ? dm : ""; fp.gffphm = gx == 1 ? hm : "";
                fp.xffpdm = gx == 1 ? "" : dm; fp.xffphm = gx == 1 ? "" : hm;
                LodeUi(fp);
            }

        }
        /// <summary>
        /// Reads the first `RedInvReqBill` element found anywhere in the document for the header
        /// fields. Every `GoodsMx` element anywhere in the document becomes one item row.
        /// </summary>
        private void duXml()
        {
            // fp is overwritten from here on, so nothing is printable until the import completes.
            isPrint = false;
            // These four fields are blanked before any read. An empty path then returns early with
            // no codes routed to either side.
            fp.xffpdm = "";
            fp.xffphm = "";
            fp.gffpdm = "";
            fp.gffphm = "";
            List<SPMode> list = new List<SPMode>();                         
            if (string.IsNullOrWhiteSpace(filePanth))
                return;
            System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();
            System.Xml.XmlReaderSettings set = new System.Xml.XmlReaderSettings();
            //忽略文档里面的注释 
            set.IgnoreComments = true;
            System.Xml.XmlReader reader = System.Xml.XmlReader.Create(filePanth, set);
            xmldoc.Load(reader);
            System.Xml.XmlNode xn =xmldoc.SelectSingleNode("//RedInvReqBill");
            // Fields are written one by one into the same `fp` object. A throw partway through
            // leaves `fp` holding a mix of newly read and earlier values.
            fp.xfmc = xn.SelectSingleNode("SellerName").InnerText;
            fp.xfsh = xn.SelectSingleNode("SellTaxCode").InnerText;
            fp.gfmc = xn.SelectSingleNode("BuyerName").InnerText;
            fp.gfsh = xn.SelectSingleNode("BuyTaxCode").InnerText;
            string fpdm = xn.SelectSingleNode("TypeCode").InnerText;
            string fphm = xn.SelectSingleNode("InvNo").InnerText;
            // `gx` decides which side's pair gets the values. With `gx` = 1, `TypeCode` and
            // `InvNo` fill `gffpdm` and `gffphm`, while the seller pair stays empty.
            if (gx == 1)
            {
                fp.gffpdm = fpdm == "0000000000" ? "" : fpdm;
                fp.gffphm = fphm == "00000000" ? "" : fphm;
                fp.xffpdm = "";
                fp.xffphm = "";
            }
            else
            {
                fp.gffpdm = "";
                fp.gffphm = "";
                fp.xffpdm = fpdm == "0000000000" ? "" : fpdm;
                fp.xffphm = fphm == "00000000" ? "" : fphm;
            }
            
            // The raw values, zeros included, are kept here. `comboBox1_SelectedIndexChanged` and
            // `LodeUi` re-derive the per-side fields from them later.
            fp.fpdm = xn.SelectSingleNode("TypeCode").InnerText;
            fp.fphm = xn.SelectSingleNode("InvNo").InnerText;
            fp.hjje = xn.SelectSingleNode("Amount").InnerText;
            fp.hjse = xn.SelectSingleNode("Tax").InnerText;
            fp.NO = xn.SelectSingleNode("ResBillNo").InnerText;
            // Expects exactly three dash-separated parts. A value p0-p1-p2 becomes p0年p1月p2日.
            // Fewer than three parts throws an index exception, which `button2_Click` catches.
            string[] rq = xn.SelectSingleNode("Date").InnerText.Trim().Split('-');
            fp.tkri = rq[0] + "年" + rq[1] + "月" + rq[2] + "日";
            System.Xml.XmlNodeList xnl = xmldoc.SelectNodes("//GoodsMx");
            foreach (System.Xml.XmlNode xn1 in xnl)
            {
                
                SPMode sp = new SPMode();               
                sp.spmc = xn1.SelectSingleNode("GoodsName").InnerText;
                sp.spsl = xn1.SelectSingleNode("GoodsNum").InnerText;
                sp.dj = xn1.SelectSingleNode("GoodsPrice").InnerText;
                sp.je = xn1.SelectSingleNode("GoodsJE").InnerText;
                sp.sl = xn1.SelectSingleNode("GoodsTaxRate").InnerText;
                sp.se = xn1.SelectSingleNode("GoodsSE").InnerText;
                list.Add(sp);
            }
            // Short lists are padded with blank rows. For example, 3 items gain 5 blanks to give 8
            // rows. 8 or more items are left as read.
            if (list.Count < 8)
            {
                for (int i = list.Count; i < 8; i++)
                {
                    SPMode sp = new SPMode();
                    sp.spmc = "";
                    sp.spsl = "";
                    sp.dj = "";
                    sp.je = "";
                    sp.sl = "";
                    sp.se = "";
                    list.Add(sp);
                }
            }
            // Replaces the whole item list. It includes the blank padding rows, which the export
            // table also receives.
            fp.sps = list;           
        }
        /// <summary>
        /// Derives the checkbox states from the glyph fields `gmf` and `ydq` rather than from the
        /// combo boxes, so it works in supplied-invoice mode. The code and number are routed from
        /// the raw `fpdm` and `fphm`, not from the stored per-side fields.
        /// </summary>
        private void LodeUi(FPMode fpm)
        {
            if (fpm == null)
            {
                NotifacionHelper.SellaViaMessageBox(this, "未知错误!");
                return;
            }
            // Any value other than "☑" in `gmf` is treated as the seller side, with both deduction
            // boxes cleared.
            if (fpm.gmf=="☑")
            {
                this.gfcheck.Checked = true;
                this.xfcheck.Checked = false;
                if (fpm.ydq == "☑")
                {
                    this.ydkcheck.Checked = true;
                    this.wdkcheck.Checked = false;
                }
                else
                {
                    this.wdkcheck.Checked = true;
                    this.ydkcheck.Checked = false;
                }
            }
            else
            {
                this.gfcheck.Checked = false;
                this.wdkcheck.Checked = false;
                this.ydkcheck.Checked = false;
                this.xfcheck.Checked = true;
            }
            this.rqLabe.Text = fpm.tkri;
            this.xfmcLable.Text = fpm.xfmc;
            this.xfsbhLable.Text = fpm.xfsh;
            this.gfmcLable.Text = fpm.gfmc;
            this.gfsbhLable.Text = fpm.gfsh;
            if (this.gfcheck.Checked)
            {
                this.gffpdmLable.Text = fpm.fpdm == "0000000000" ? "" : fpm.fpdm;
                this.gffphmLable.Text = fpm.fphm == "00000000" ? "" : fpm.fphm;
                this.xffpdmLable.Text = "";
                this.xffphmLable.Text = "";
            }
            else 
            {
                this.xffpdmLable.Text = fpm.fpdm == "0000000000" ? "" : fpm.fpdm;
                this.xffphmLable.Text = fpm.fphm == "00000000" ? "" : fpm.fphm;
                this.gffpdmLable.Text = "";
                this.gffphmLable.Text = "";
            }
           
            this.bhLable.Text = fpm.NO;
            this.hjjeLable.Text = fpm.hjje;
            this.hjseLable.Text = fpm.hjse;
            // The screen has eight fixed rows, so items from the ninth onward are not displayed,
            // though `PrintAddData` still exports them. `duXml` pads lists to eight, so an import
            // overwrites every row label.
            for (int i = 0; i < fpm.sps.Count(); i++)
            {
                if (i == 0)
                {
                    this.spmc1Lable.Text = fpm.sps[0].spmc;
                    this.spsl1Lable.Text = fpm.sps[0].spsl;
                    this.spdj1Lable.Text = fpm.sps[0].dj;
                    this.spje1Lable.Text = fpm.sps[0].je;
                    this.spsn1Lable.Text = fpm.sps[0].sl;
                    this.spse1Lable.Text = fpm.sps[0].se;
                }
                else if (i == 1)
                {
                    this.spmc2Lable.Text = fpm.sps[1].spmc;
                    this.spsl2Lable.Text = fpm.sps[1].spsl;
                    this.spdj2Lable.Text = fpm.sps[1].dj;
                    this.spje2Lable.Text = fpm.sps[1].je;
                    this.spsn2Lable.Text = fpm.sps[1].sl;
                    this.spse2Lable.Text = fpm.sps[1].se;
                }
                else if (i == 2)
                {
                    this.spmc3Lable.Text = fpm.sps[2].spmc;
                    this.spsl3Lable.Text = fpm.sps[2].spsl;
                    this.spdj3Lable.Text = fpm.sps[2].dj;
                    this.spje3Lable.Text = fpm.sps[2].je;
                    this.spsn3Lable.Text = fpm.sps[2].sl;
                    this.spse3Lable.Text = fpm.sps[2].se;
                }
                else if (i == 3)
                {
                    this.spmc4Lable.Text = fpm.sps[3].spmc;
                    this.spsl4Lable.Text = fpm.sps[3].spsl;
                    this.spdj4Lable.Text = fpm.sps[3].dj;
                    this.spje4Lable.Text = fpm.sps[3].je;
                    this.spsn4Lable.Text = fpm.sps[3].sl;
                    this.spse4Lable.Text = fpm.sps[3].se;
                }
                else if (i == 4)
                {
                    this.spmc5Lable.Text = fpm.sps[4].spmc;
                    this.spsl5Lable.Text = fpm.sps[4].spsl;
                    this.spdj5Lable.Text = fpm.sps[4].dj;
                    this.spje5Lable.Text = fpm.sps[4].je;
                    this.spsn5Lable.Text = fpm.sps[4].sl;
                    this.spse5Lable.Text = fpm.sps[4].se;
                }
                else if (i == 5)
                {
                    this.spmc6Lable.Text = fpm.sps[5].spmc;
                    this.spsl6Lable.Text = fpm.sps[5].spsl;
                    this.spdj6Lable.Text = fpm.sps[5].dj;
                    this.spje6Lable.Text = fpm.sps[5].je;
                    this.spsn6Lable.Text = fpm.sps[5].sl;
                    this.spse6Lable.Text = fpm.sps[5].se;
                }
                else if (i == 6)
                {
                    this.spmc7Lable.Text = fpm.sps[6].spmc;
                    this.spsl7Lable.Text = fpm.sps[6].spsl;
                    this.spdj7Lable.Text = fpm.sps[6].dj;
                    this.spje7Lable.Text = fpm.sps[6].je;
                    this.spsn7Lable.Text = fpm.sps[6].sl;
                    this.spse7Lable.Text = fpm.sps[6].se;
                }
                else if (i == 7)
                {
                    this.spmc8Lable.Text = fpm.sps[7].spmc;
                    this.spsl8Lable.Text = fpm.sps[7].spsl;
                    this.spdj8Lable.Text = fpm.sps[7].dj;
                    this.spje8Lable.Text = fpm.sps[7].je;
                    this.spsn8Lable.Text = fpm.sps[7].sl;
                    this.spse8Lable.Text = fpm.sps[7].se;
                }

            }
        }
       
        /// <summary>
        /// Loads the parameter map from `TemplateXmlPath` and takes the sheet's container by name.
        /// `ExportToLocal` then fills the template at `TemplatePath` and writes the result to
        /// `PrintData1245Path`, the file `button1_Click` prints.
        /// </summary>
        private void PrintAddData()
        {
            
            WorkbookParameterContainer Wpc = new WorkbookParameterContainer();
            Wpc.Load(ConfigHelper.TemplateXmlPath);
            SheetParameterContainer container = Wpc["红字发票信息表"];
            // Each `PartFormatter` writes one `fp` string into a named template cell. The mark
            // cells get the "☑"/"□" glyphs, so the combo handlers must keep `fp` in step with the
            // checkboxes.
            ExportHelper.ExportToLocal(ConfigHelper.TemplatePath,
                ConfigHelper.PrintData1245Path,
                new SheetFormatter("红字发票信息表",
                                    new PartFormatter(container["tprq"], fp.tkri),
                                    new PartFormatter(container["xfmc"], fp.xfmc),
                                    new PartFormatter(container["xfsbh"], fp.xfsh),
                                    new PartFormatter(container["gfmc"], fp.gfmc),
                                    new PartFormatter(container["gfsbh"], fp.gfsh),                                    
                                    new PartFormatter(container["xfmc"], fp.xfmc),
                                    new PartFormatter(container["no"],fp.NO),                                    
                                    new PartFormatter(container["hjje"], fp.hjje),
                                    new PartFormatter(container["hjse"], fp.hjse),
                                    new PartFormatter(container["gf"] ,fp.gmf),
                                    new PartFormatter(container["YJDQ"],fp.ydq),
                                    new PartFormatter(container["MYDQ"], fp.wdk),
                                    new PartFormatter(container["xf"],fp.xsf),
                                    new PartFormatter(container["gffpdm"], fp.gffpdm),
                                    new PartFormatter(container["gffphm"], fp.gffphm),
                                    new PartFormatter(container["xffpdm"], fp.xffpdm),
                                    new PartFormatter(container["xffphm"],fp.xffphm),
                                new TableFormatter<SPMode>(container["spmc"], fp.sps,
                                                                            new CellFormatter<SPMode>(container["spmc"],c=>c.spmc),
                                                                            new CellFormatter<SPMode>(container["spsl"],c=>c.spsl),
                                                                            new CellFormatter<SPMode>(container["dj"],c=>c.dj),
                                                                            new CellFormatter<SPMode>(container["je"],c=>c.je),
                                                                            new CellFormatter<SPMode>(container["sl"],c=>c.sl),
                                                                            new CellFormatter<SPMode>(container["se"],c=>c.se)
                )
                  )
                );
           
        }
    }
}
