/*
 * Presents a printer-driver download picker made of three cascading drop-downs: the invoice type,
 * then the manufacturer, then the driver type. Each selection narrows the driver list loaded in
 * the constructor. The handlers store the current choices in _driverType, manufacturer and
 * isJuanShi. The add button looks up the entry matching those three values and fills in its remote
 * URL and local save path. It then raises RequestDownFileEvent on a thread-pool thread and shows a
 * toast.
 */
using System;
using SellaVia.SkpSdkApi.SkpApi.BaseMode;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.SdkCore.PubSubEvent;
using SellaVia.Common.Util.ExtendMethod;
using SellaVia.Common.Util.Mode;
using SellaVia.Common.UpdateCore.Core;
using SellaVia.Common.UpdateCore.Helper;
using SellaVia.Cszs.Business;
using SellaVia.Cszs.Business.LauncherForm;
using SellaVia.Cszs.Business.UserConfig;
using SellaVia.Cszs.Mode.Config;
using SellaVia.Cszs.Mode.UserConfig;
using SellaVia.NetSocket.Util.DownMode;
using SellaVia.Common.Util.Helpers;
using SellaVia.GDISkin.Controls.PanelControl;
using SellaVia.GDISkin.Helper;
using SellaVia.SkpSdkApi.SkpApi;

namespace SellaVia.Cszs.Launcher.UserConfig.ChildControl
{
    public class DownPrinterDriverControl : UserControl, IPublisherRequestDownFile, IRegisterEvent
    {
        private string _driverType = "";
        private string manufacturer = "";
        /// <summary>
        /// Loaded once in the constructor; every combo box list is filtered from it.
        /// </summary>
        private List<PrinterDriverMode> printerDrivers;
        private bool isJuanShi = false;

        private ComboBox FpLxComb;
        private Label Zyfp4Lab;
        private ComboBox ManufacturerComb;
        private Label label1;
        private ComboBox DriverTypeComb;
        private Label label2;
        private Grouper grouper;
        private Button AddDownBtn;
        private IContainer components = null;

        public DownPrinterDriverControl()
        {
            this.InitializeComponent();

            this.printerDrivers = UserConfigBusiness.LoadPrinterDrivers();

            this.FpLxComb.DataSource = Fplxdm.GetJsPtTypesComboxs();
            this.FpLxComb.DisplayMember = "Name";
            this.FpLxComb.ValueMember = "Value";
        }

        private void AddDownBtn_Click(object sender, EventArgs e)
        {
            var appUpdateUrl =
                UpdateUrlHelper.GetAppUpdateUrl(StartFormPluginHost.GetSingleton().PublishAppConfig,
                    UpdateParamConfig.AppCode);

            var loginMode = StartFormPluginHost.GetSingleton().SkpLogin;

            // Find returns the first entry matching all three fields, so the UI selections must be
            // set first.
            var result =
                this.printerDrivers.Find(
                    p => p.Manufacturer == manufacturer && p.IsJuanShiPrinter == isJuanShi && p.DriverType == _driverType);

            // When no entry matches, the click does nothing and no toast is shown.
            if (result == null) return;

            // The matched entry is the object held in printerDrivers, so these assignments change
            // it in place and a later click overwrites them.
            result.UserId = loginMode.RegSkpxx.skpbh;

            var ftpFolder = StartFormPluginHost.GetSingleton().PublishAppConfig.FtpBaseFolder +
                            StartFormPluginHost.GetSingleton().PublishAppConfig.FtpSiteFolder; //Ftp文件根路径

            // TrimEnd removes every trailing slash. For example, "root/site/" becomes "root/site",
            // so the "/CszsResource/..." suffix joins with a single slash.
            if (ftpFolder.EndsWith("/")) ftpFolder = ftpFolder.TrimEnd("/".ToCharArray());

            result.IsNeedPopDownFinish = true;
            // The two branches differ only in the remote folder and the business tag. Because
            // SaveFileDir embeds BllType, the tag also names the local subfolder.
            if (result.IsJuanShiPrinter)
            {
                result.DownFileUrlDir = ftpFolder + "/CszsResource/JS_PrinterDrivers"; //网络文件路径

                result.DownFileUrl = ftpFolder + "/CszsResource/JS_PrinterDrivers/" + result.DownFileName; //网络文件

                result.BllType = "卷式_打印机驱动"; //业务标识

                result.BusinessDesc = "卷式_打印机驱动"; //业务描述 

                result.SaveFileDir = loginMode.UserSetMode.PersionFileDownPath + "\\" + result.BllType + "\\"; //保存文件目录

                result.SaveFilePath = result.SaveFileDir + result.SaveFileName; //完全目录
            }
            else
            {
                result.DownFileUrlDir = ftpFolder + "/CszsResource/PT_PrinterDrivers"; //网络文件路径

                result.DownFileUrl = ftpFolder + "/CszsResource/PT_PrinterDrivers/" + result.DownFileName; //网络文件

                result.BllType = "平推_打印机驱动"; //业务标识

                result.BusinessDesc = "平推_打印机驱动"; //业务描述 

                result.SaveFileDir = loginMode.UserSetMode.PersionFileDownPath + "\\" + result.BllType + "\\"; //保存文件目录

                result.SaveFilePath = result.SaveFileDir + result.SaveFileName; //完全目录
            }

            // Subscribers can detach before the queued work runs, so the inner ?.Invoke checks
            // again. Handlers run on a pool thread, not the UI thread.
            if (RequestDownFileEvent != null)
            {
                ThreadPool.QueueUserWorkItem(a =>
                {
                    RequestDownFileEvent?.Invoke(this, new EventBrokerArgs<SingleFileDownMode>(new MessageData<SingleFileDownMode>(result)));
                });
            }

            // The ref parameter needs a variable of type Control, so grouper is copied into a
            // local first.
            var control = grouper as Control;

            // The toast appears as soon as the request is queued and does not wait for the
            // download.
            NotifacionHelper.ShowCszsToast(ref control, "下载文件：" + result.DownFileName, NotifacionMessage.NorlColor, GDISkin.Enum.DirectionEnum.Right, 1400);
        }

        private void FpLxComb_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the value "025" selects the roll-type (JuanShi) drivers; every other invoice
            // type uses the flat-push set.
            var selectValue = this.FpLxComb.GetSelectComBoxMode().Value.ToString()=="025";
            this.isJuanShi = selectValue;

            // Lists the manufacturers that have drivers of the selected printer kind, passed
            // through GetUniqueValue.
            var manufacturerList = ComBoxMode.GetBoxModes(this.printerDrivers.Where(p=>p.IsJuanShiPrinter==this.isJuanShi).Select(p=>p.Manufacturer).ToList().GetUniqueValue());
            this.ManufacturerComb.DataSource = manufacturerList;
            this.ManufacturerComb.DisplayMember = "Name";
            this.ManufacturerComb.ValueMember = "Value";
            // Setting the index fires ManufacturerComb_SelectedIndexChanged, which refreshes the
            // driver-type list for the new kind.
            this.ManufacturerComb.SelectedIndex = 0;
        }

        private void ManufacturerComb_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.manufacturer = this.ManufacturerComb.GetSelectComBoxMode().Value.ToString();
            // Filters on both the printer kind and the manufacturer, so the driver types always
            // belong to the current pair.
            var driveTypeList = ComBoxMode.GetBoxModes(this.printerDrivers.Where(p=> p.IsJuanShiPrinter==this.isJuanShi&&p.Manufacturer==this.manufacturer).Select(p => p.DriverType).ToList().GetUniqueValue());
            this.DriverTypeComb.DataSource = driveTypeList;
            this.DriverTypeComb.DisplayMember = "Name";
            this.DriverTypeComb.ValueMember = "Value";
            
        }

        /// <summary>
        /// Raised from a pool thread with the filled-in driver entry as the message payload.
        /// </summary>
        public event EventHandler<EventBrokerArgs<SingleFileDownMode>> RequestDownFileEvent;

        private void DriverTypeComb_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Last of the three keys that AddDownBtn_Click matches against.
            this._driverType = this.DriverTypeComb.GetSelectComBoxMode().Value.ToString();
        }

        /// <summary>
        /// Disposes the designer container before the base control's own disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the Grouper is docked at the top and holds all the inputs. It also
        /// wires the three SelectionChanged handlers and the click handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.grouper = new Grouper();
            this.AddDownBtn = new Button();
            this.FpLxComb = new ComboBox();
            this.label2 = new Label();
            this.Zyfp4Lab = new Label();
            this.DriverTypeComb = new ComboBox();
            this.label1 = new Label();
            this.ManufacturerComb = new ComboBox();
            this.grouper.SuspendLayout();
            this.SuspendLayout();
            // 
            // grouper
            // 
            this.grouper.BackgroundColor = Color.White;
            this.grouper.BackgroundGradientColor = Color.White;
            this.grouper.BackgroundGradientMode = Grouper.GroupBoxGradientMode.None;
            this.grouper.BorderColor = Color.Silver;
            this.grouper.BorderThickness = 1F;
            this.grouper.Controls.Add(this.AddDownBtn);
            this.grouper.Controls.Add(this.FpLxComb);
            this.grouper.Controls.Add(this.label2);
            this.grouper.Controls.Add(this.Zyfp4Lab);
            this.grouper.Controls.Add(this.DriverTypeComb);
            this.grouper.Controls.Add(this.label1);
            this.grouper.Controls.Add(this.ManufacturerComb);
            this.grouper.CustomGroupBoxColor = Color.White;
            this.grouper.Dock = DockStyle.Top;
            this.grouper.GroupImage = null;
            this.grouper.GroupTitle = "打印机驱动下载";
            this.grouper.Location = new Point(0, 22);
            this.grouper.Name = "grouper";
            this.grouper.Padding = new Padding(20);
            this.grouper.PaintGroupBox = false;
            this.grouper.RoundCorners = 10;
            this.grouper.ShadowColor = Color.DarkGray;
            this.grouper.ShadowControl = false;
            this.grouper.ShadowThickness = 3;
            this.grouper.Size = new Size(617, 140);
            this.grouper.TabIndex = 42;
            // 
            // AddDownBtn
            // 
            this.AddDownBtn.BackColor = Color.FromArgb(50, 156, 255);
            this.AddDownBtn.FlatStyle = FlatStyle.Flat;
            this.AddDownBtn.Font = new Font("宋体", 9F);
            this.AddDownBtn.ForeColor = Color.White;
            this.AddDownBtn.Location = new Point(487, 94);
            this.AddDownBtn.Name = "AddDownBtn";
            this.AddDownBtn.Size = new Size(89, 25);
            this.AddDownBtn.TabIndex = 42;
            this.AddDownBtn.Text = "添加下载列表";
            this.AddDownBtn.UseVisualStyleBackColor = false;
            this.AddDownBtn.Click += new EventHandler(this.AddDownBtn_Click);
            // 
            // FpLxComb
            // 
            this.FpLxComb.DropDownStyle = ComboBoxStyle.DropDownList;
            this.FpLxComb.FormattingEnabled = true;
            this.FpLxComb.Location = new Point(86, 50);
            this.FpLxComb.Name = "FpLxComb";
            this.FpLxComb.Size = new Size(164, 20);
            this.FpLxComb.TabIndex = 37;
            this.FpLxComb.SelectedIndexChanged += new EventHandler(this.FpLxComb_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.White;
            this.label2.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
            this.label2.ForeColor = Color.FromArgb(102, 102, 102);
            this.label2.Location = new Point(398, 53);
            this.label2.Name = "label2";
            this.label2.Size = new Size(41, 12);
            this.label2.TabIndex = 41;
            this.label2.Text = "型号：";
            // 
            // Zyfp4Lab
            // 
            this.Zyfp4Lab.AutoSize = true;
            this.Zyfp4Lab.BackColor = Color.White;
            this.Zyfp4Lab.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
            this.Zyfp4Lab.ForeColor = Color.FromArgb(102, 102, 102);
            this.Zyfp4Lab.Location = new Point(25, 53);
            this.Zyfp4Lab.Name = "Zyfp4Lab";
            this.Zyfp4Lab.Size = new Size(65, 12);
            this.Zyfp4Lab.TabIndex = 36;
            this.Zyfp4Lab.Text = "发票类型：";
            // 
            // DriverTypeComb
            // 
            this.DriverTypeComb.DropDownStyle = ComboBoxStyle.DropDownList;
            this.DriverTypeComb.FormattingEnabled = true;
            this.DriverTypeComb.Location = new Point(445, 50);
            this.DriverTypeComb.Name = "DriverTypeComb";
            this.DriverTypeComb.Size = new Size(131, 20);
            this.DriverTypeComb.TabIndex = 40;
            this.DriverTypeComb.SelectedIndexChanged += new EventHandler(this.DriverTypeComb_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.White;
            this.label1.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
            this.label1.ForeColor = Color.FromArgb(102, 102, 102);
            this.label1.Location = new Point(256, 53);
            this.label1.Name = "label1";
            this.label1.Size = new Size(41, 12);
            this.label1.TabIndex = 38;
            this.label1.Text = "厂商：";
            // 
            // ManufacturerComb
            // 
            this.ManufacturerComb.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ManufacturerComb.FormattingEnabled = true;
            this.ManufacturerComb.Location = new Point(303, 50);
            this.ManufacturerComb.Name = "ManufacturerComb";
            this.ManufacturerComb.Size = new Size(89, 20);
            this.ManufacturerComb.TabIndex = 39;
            this.ManufacturerComb.SelectedIndexChanged += new EventHandler(this.ManufacturerComb_SelectedIndexChanged);
            // 
            // DownPrinterDriverControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.grouper);
            this.Name = "DownPrinterDriverControl";
            this.Padding = new Padding(0, 22, 0, 0);
            this.Size = new Size(617, 227);
            this.grouper.ResumeLayout(false);
            this.grouper.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
