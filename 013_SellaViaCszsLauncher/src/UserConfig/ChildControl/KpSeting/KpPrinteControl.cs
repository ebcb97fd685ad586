/*
 * Edits the invoice printing settings for one invoice type code. The constructor keeps only the
 * suggested printer parameters for that code. LoadConfig runs LoadSeting, which fills the printer
 * and paper lists, reads an FpPrintSetMode from an ini file through KpSystemBusiness and copies
 * its values into the controls; if that load fails, it disables the group. SaveConfig copies the
 * controls back into _fpPrintSet and _userAddParamMode and writes them out, so a load must run
 * first to create _fpPrintSet. HelperBtn_Click can pre-fill the controls from a suggestion dialog.
 */
using System;
using SellaVia.SkpSdkApi.SkpApi.BaseMode;
using System.Collections.Generic;
using System.Windows.Forms;
using SellaVia.Common.Util.Helpers;
using SellaVia.CommonApp.CommonApp;
using NLog;
using SellaVia.Cszs.Launcher.UserConfig.ChildControl.KpSeting;
using SellaVia.SkpSdkApi;
using SellaVia.SkpSdkApi.kp;
using System.IO;
using SellaVia.Cszs.Business.UserConfig;
using SellaVia.Cszs.Mode.UserConfig;
using SellaVia.GDISkin.Helper;
using SellaVia.Cszs.Mode.Config;

namespace SellaVia.Cszs.Launcher.UserConfig.ChildControl.KpSeting
{
    public partial class KpPrinteControl : SetItemBaseControl, ISetGroup
    {
        /// <summary>
        /// The value "025_JSFP" makes the paper height come from zzggComb instead of
        /// phNumericUpDow, both on load and on save.
        /// </summary>
        public string PrintTypeString = "";//自定义参数时类型
        /// <summary>
        /// Created or read in LoadSeting, filled from the controls by GetContrlSet, and written by
        /// SaveConfig.
        /// </summary>
        private SellaVia.SkpSdkApi.kp.FpPrintSetMode _fpPrintSet;
        private string _fplxdm;
        private string _printName = "";
        private SetGroup _setGrouper;
        /// <summary>
        /// Only the entries whose Fplxdm matches this control's type code; they are handed to the
        /// suggestion dialog.
        /// </summary>
        List<SellaVia.Cszs.Mode.UserConfig.CommonPrinterParameterMode> _commonPrinterParameters = null;
        private SellaVia.Cszs.Mode.UserConfig.KpAddParamMode _userAddParamMode = null;
        private string _kpSysteminiFilePath="";
        /// <summary>
        /// printName is used for the control's Name, the group title and the printer lookup in
        /// LoadSeting.
        /// </summary>
        public KpPrinteControl(SellaVia.Cszs.Mode.UserConfig.KpAddParamMode userAddParamMode, string kpSysteminiFilePath,string fplxdm, string printTypeString, string printName, List<SellaVia.Cszs.Mode.UserConfig.CommonPrinterParameterMode> commonPrinterParameters)
        {
            InitializeComponent();
            _userAddParamMode = userAddParamMode;
            _kpSysteminiFilePath = kpSysteminiFilePath;
            this.PrintTypeString = printTypeString;
            this.Name = printName;
            this.Dock = System.Windows.Forms.DockStyle.Top;
            this._fplxdm = fplxdm;
            this._printName = printName;
            grouper.GroupTitle = printName;

            _commonPrinterParameters = commonPrinterParameters.FindAll(p => p.Fplxdm == fplxdm);
            // With no suggestions for this type code there is nothing to show, so the help button
            // is hidden.
            if (_commonPrinterParameters.Count == 0)
            {
                HelperBtn.Visible = false;
            }
            if (fplxdm == "025")
            {
                Zyfp4Lab.Text = "发票规格：";
            }
            else 
            {
                Zyfp4Lab.Text = "纸张高度："; 
            }
        }        
        public void CloseGroup()
        {
        }

        public void LoadSeting(string file) 
        {
           
            // zzggComb and phNumericUpDow sit at the same location, so only one of them is ever
            // visible.
            if (this.PrintTypeString == "025_JSFP")
            {
                zzggComb.Visible = true;
                phNumericUpDow.Visible = false;
            }
            else
            {
                zzggComb.Visible = false;
                phNumericUpDow.Visible = true;
            }



            zzggComb.DataSource = Fplxdm.GetJsfpGg();
            zzggComb.DisplayMember = "Name";
            zzggComb.ValueMember = "Value";
            zzggComb.SelectedIndex = 0;

            // An empty or null printer list ends the load early with the group disabled, which
            // leaves _fpPrintSet unset.
            List<SellaVia.Common.Util.Mode.ComBoxMode> priteName = UserConfigBusiness.GetPritents(_printName);
            printComb.DataSource = priteName;
            printComb.DisplayMember = "Name";
            printComb.ValueMember = "Value";
            if (priteName != null && priteName.Count > 0)
            {
                printComb.SelectedIndex = 0;
            }

            if (priteName == null || priteName.Count == 0)
            {
                grouper.Enabled = false;
                tiShiLab.Text = "提示：获取打印机失败，暂不支持修改打印机参数！";
                tiShiLab.ForeColor = System.Drawing.Color.Red;
                return;
            }

            // Whether the file is read depends on system.ini existing under KpAppDir, not on the
            // file argument itself.
            if (File.Exists(SellaVia.Cszs.Mode.Config.CszsParamConfig.KpAppDir + "\\system.ini"))
            {

                this._fpPrintSet = KpSystemBusiness.LoadJsfpSetConfig(file, this.PrintTypeString , _fplxdm);
                if (this._fpPrintSet == null)
                {
                    // When nothing is stored for this type, the code falls back to a fresh default
                    // set for the type code.
                    this._fpPrintSet = new SellaVia.SkpSdkApi.kp.FpPrintSetMode(_fplxdm);
                }
                ComBoxHelper.SetComboxIndex(printComb, this._fpPrintSet.printer);
                if (this.PrintTypeString == "025_JSFP")
                {

                    ComBoxHelper.SetComboxIndex(zzggComb, this._fpPrintSet.PH.ToString());
                }
                // NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum..Maximum
                // (-300..600 for the margins). The catch only warns, so the spinner keeps its
                // previous value.
                try
                {
                    leftNumeric.Value = this._fpPrintSet.leftmargin;
                }
                catch
                {
                    NotifacionHelper.SellaViaMessageWarningBox(this, "加载：" + PrintTypeString + "时检测到你可能手动非法篡改过打印机的参数,不在-300~600中");
                }
                try
                {
                    topNumeric.Value = this._fpPrintSet.topmargin;
                }
                catch 
                {
                    NotifacionHelper.SellaViaMessageWarningBox(this, "加载：" + PrintTypeString + "时检测到你可能手动非法篡改过打印机的参数,不在-300~600中");
                }
                try
                {
                    // phNumericUpDow allows -300..300 in steps of 0.25 with two decimals, so a
                    // stored PH of 350 lands in the catch below.
                    phNumericUpDow.Value = this._fpPrintSet.PH;
                }
                catch
                {
                    NotifacionHelper.SellaViaMessageWarningBox(this, "加载：" + PrintTypeString + "时检测到纸张高度参数不在-300~300中");
                }
                tiShiLab.ForeColor = System.Drawing.Color.Green;
            }
            else 
            {
                grouper.Enabled = false;
                tiShiLab.Text = "提示：尚未在开票软件中配置开票软件";
                tiShiLab.ForeColor = System.Drawing.Color.Red;
            }
        }

        /// <summary>
        /// 获取
        /// </summary>
        public void GetContrlSet()
        {
            // Convert.ToInt32 on a decimal rounds to the nearest integer, with halves going to
            // even, so 2.5 becomes 2.
            this._fpPrintSet.leftmargin = System.Convert.ToInt32(this.leftNumeric.Value);

            this._fpPrintSet.topmargin = System.Convert.ToInt32(this.topNumeric.Value);
            if (this.PrintTypeString == "025_JSFP")
            {
                if (ComBoxHelper.GetSelectComBoxMode(zzggComb) != null)
                {
                   
                    // The combo's Value is turned into text and then parsed, so it must hold an
                    // integer string.
                    this._fpPrintSet.PH = System.Convert.ToInt32((ComBoxHelper.GetSelectComBoxMode(zzggComb).Value).ToString());
                }
            }
            else 
            {
               
                this._fpPrintSet.PH = (decimal)phNumericUpDow.Value;
            }
            if (ComBoxHelper.GetSelectComBoxMode(printComb) != null)
            {
                this._fpPrintSet.printer = (ComBoxHelper.GetSelectComBoxMode(printComb).Value).ToString();
            }
            // Each line calls FindParameterMode(_fplxdm) again and sets one field of the entry it
            // returns.
            _userAddParamMode.FindParameterMode(this._fplxdm).dbjl = this.dbTb.Text;
            _userAddParamMode.FindParameterMode(this._fplxdm).Fplxdm = this._fplxdm;
            _userAddParamMode.FindParameterMode(this._fplxdm).LeftMargin = this._fpPrintSet.leftmargin.ToString();
            _userAddParamMode.FindParameterMode(this._fplxdm).TopMargin = this._fpPrintSet.topmargin.ToString();
            // This PH always comes from phNumericUpDow. For 025_JSFP that spinner is hidden and
            // still holds the value loaded from the file.
            _userAddParamMode.FindParameterMode(this._fplxdm).PH = this.phNumericUpDow.Value.ToString();
        }

        /// <summary>
        /// Reads the live ini path given to the constructor.
        /// </summary>
        public void LoadKpRunSeting() 
        {
            LoadSeting(_kpSysteminiFilePath);
        }
        /// <summary>
        /// Reads the backup path from CszsParamConfig instead, so the controls show the backed-up
        /// values.
        /// </summary>
        public void LoadKpSetRollBuck() 
        {
            LoadSeting(CszsParamConfig.KpSysteminiBuckFilePath);
        }

        public SetGroup SetGrouper
        {
            get
            {
                // The SetGroup wrapper around grouper is built on first access and reused after
                // that.
                if (this._setGrouper == null)
                {
                    this._setGrouper = new SetGroup(this.grouper);
                }
                return this._setGrouper;
            }
        }


        public bool CheckSaveConfig(ref string error)
        {
            // No checks are made here, so saving is never blocked.
            return true;
        }

        public void LoadConfig()
        {
            //加载开票设置
            LoadKpRunSeting();
            // Runs after the load because LoadSeting does not touch dbTb.
            dbTb.Text = _userAddParamMode.FindParameterMode(_fplxdm).dbjl;
        }

        public void SaveConfig()
        {
            // A disabled group means the load found no printers or no system.ini, so nothing is
            // gathered or written.
            if (!this.grouper.Enabled) return;
            this.GetContrlSet();
            KpSystemBusiness.SavefpSetConfig(_kpSysteminiFilePath , this._fpPrintSet,this.PrintTypeString);
        }

        /// <summary>
        /// 点击查看建议返回而的参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HelperBtn_Click(object sender, EventArgs e)
        {
            using (CommPrinterParameterForm frm = new CommPrinterParameterForm(_fplxdm, _commonPrinterParameters))
            { 
                if (frm.ShowDialog() == DialogResult.OK) 
                {
                    // The suggested margins are strings converted with Convert.ToDecimal and go
                    // through the spinners' range limits.
                    topNumeric.Value = Convert.ToDecimal(frm.SelectPrinterParameter.TopMargin);
                    leftNumeric.Value = Convert.ToDecimal(frm.SelectPrinterParameter.LeftMargin);
                    dbTb.Text = frm.SelectPrinterParameter.dbjl;
                    // Manufacturer has no control on this panel, so it is written straight into
                    // the user parameter entry.
                    _userAddParamMode.FindParameterMode(this._fplxdm).Manufacturer = frm.SelectPrinterParameter.Manufacturer;
                }

            }
        }

    }
}
