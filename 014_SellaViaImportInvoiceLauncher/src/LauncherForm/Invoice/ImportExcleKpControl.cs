/*
 * A user control that imports invoice rows from an Excel sheet, shows the parsed invoices in fpDgv
 * above the raw rows in excleDgv, and lets the user issue, remove, push, download or print the
 * checked invoices. Entering the tab calls EnterTabNavigation, which opens the import dialog
 * through InportData; LoadInpurtDataTable then builds one wrapper and one issuing request per
 * document number, and LoadFp turns them into grid rows. Issuing, pushing and downloading are done
 * by raising broker events; the reply handlers only bump the shared counters DoTaskCount,
 * succeedFP and pushCount, which the background actions read for progress and final results. The
 * running totals under excleDgv are kept in step with the check column of fpDgv by
 * fpDgv_CellValueChanged.
 */
using SellaVia.ImportInvoiceLauncher.Bll;
using SellaVia.SkpSdkApi.SkpApi.BaseMode;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SellaVia.SkpSdkApi.SkpApi.FindFp;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.ImportInvoiceLauncher.Mode;
using NLog;
using Newtonsoft.Json;
using SellaVia.CommonPluginCore.Event;
using SellaVia.SkpSdkApi.DzfpPush;
using SellaVia.GDISkin.Controls;
using SellaVia.GDISkin.Helper;
using SellaVia.Common.Util.Helpers;
using SellaVia.ImportInvoiceLauncher.SdkMode.PubSubEventEx;
using SellaVia.SkpSdkApi.SkpApi;
using System.IO;
using SellaVia.SkpSdkApi.SkpApi.FPQueryMode;
using SellaVia.SkpSdkApi.SkpApi.FpKjMode;
using SellaVia.Iskp.SdkCore.PubSubEventEx;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore;
using SellaVia.SkpSdkApi.SkpApi.ApiHelper;
using SellaVia.Common.Util.Mode;
using SellaVia.ImportInvoiceLauncher.Properties;

namespace SellaVia.ImportInvoiceLauncher.LauncherForm.Invoice
{
    public partial class ImportExcleKpControl : WaitingControl, IPluginTableEx, IPublisherRequestSkpKp, IRegisterEvent, ISubscriberReplySkpKp,
        IPublisherRequestPush026Fp, ISubscriberReplyPush026Fp, ISubscriberPushStepInfor, IPublisherDownCreateDzfp, IPublisherStartImportKp
    {

        /// <summary>
        /// The imported sheet, shared by LoadInpurtDataTable, RemoveInpurtDataBtn_Click and
        /// fpDgv_CellClick; rows are matched to invoices through their 单据号 column.
        /// </summary>
        private DataTable inpurtDateTable;
        /// <summary>
        /// Type code handed in on EnterTabNavigation; it is passed to the import dialog and used in
        /// prompts, while routing to the business classes uses _excleFplxdm, which is read from the
        /// file.
        /// </summary>
        private String fplxdm
        {
            get;
            set;
        }
        //所有的待开票单据
        Dictionary<string, SingleFpkjWarper> _currentSingleFpWarpers = new Dictionary<string, SingleFpkjWarper>();
        /// <summary>
        /// Issuing requests built by the type's business class at load time; StartKp picks entries
        /// from it by RequestId, so it must be rebuilt whenever the wrapper dictionary is.
        /// </summary>
        List<SkpKpWarper> skpKpWarpers = null;
        //后台开票任务数量
        public volatile int DoTaskCount = 0;
        /// <summary>
        /// Replies with returncode "0" for requests in the current batch; StartKp compares it with
        /// DoTaskCount to choose its summary message.
        /// </summary>
        private int succeedFP = 0;
        /// <summary>
        /// The three totals cover only the rows currently checked in fpDgv and are kept in step by
        /// fpDgv_CellValueChanged.
        /// </summary>
        private decimal hjje = 0;//列表发票金额合计
        private decimal hjse = 0;//列表发票税额合计
        private decimal jshj = 0;//列表发票合计计税总金额合计

        /// <summary>
        /// Raised once per invoice to push in Push026Fpbtn_Click; each reply is expected to come
        /// back through HandleReplyPush026Fp.
        /// </summary>
        public event EventHandler<EventBrokerArgs<Push026FpMode>> RequestPush026FpEvent;
        /// <summary>
        /// Type code of the first imported row; it decides which converter, business class, grid
        /// layout and buttons are used.
        /// </summary>
        private string _excleFplxdm = "";

        //后台推送任务数量
        public volatile int DoPushTaskCount = 0;
        /// <summary>
        /// Replies received for the current push batch; the push action waits until it equals
        /// DoPushTaskCount.
        /// </summary>
        private int pushCount = 0;
        public ImportExcleKpControl()
        {
            InitializeComponent();
            this.Dock = DockStyle.Fill;
            // The same pipe-separated list is passed both as header text and as names, so each
            // column carries the sheet heading that the rest of the class reads, such as 单据号 and
            // 发票类型代码; the last argument is the list of widths.
            GDISkin.Helper.GrideViewHelper.CreateColumn(this.excleDgv, "单据号|发票类型代码|购方名称|购方税号|购方地址电话|购方银行帐号|备注|复核人|收款人|货物名称|计量单位|规格|数量|金额|税率|商品税目|折扣金额|税额|折扣税额|单价|含税标志|商品编码|企业商品编码|使用优惠政策标识|零税率标识|优惠政策说明|购买方手机号码|购买方电子邮箱|购买方微信帐号", "单据号|发票类型代码|购方名称|购方税号|购方地址电话|购方银行帐号|备注|复核人|收款人|货物名称|计量单位|规格|数量|金额|税率|商品税目|折扣金额|税额|折扣税额|单价|含税标志|商品编码|企业商品编码|使用优惠政策标识|零税率标识|优惠政策说明|购买方手机号码|购买方电子邮箱|购买方微信帐号", "100|67|100|124|100|204|162|69|67|133|117|93|58|113|72|60|64|100|100|100|100|100|100|125|129|130|99|133|117|113|100");

        }

        private void ImportExcleBtn_Click(object sender, EventArgs e)
        {
            // Re-opens the dialog, so a new file replaces the current data rather than adding to
            // it.
            InportData();


        }
        public void InportData()
        {
            // The dialog is registered with the plugin host's event broker only while it is shown
            // and is unregistered before its result is read, so it cannot keep receiving events
            // after closing.
            using (ImportExcleDiagleForm cForm = new ImportExcleDiagleForm(fplxdm))
            {
                ImportInvoicePluginHost.GetSingleton().RegisterPluginEventBroker(cForm);
                DialogResult dialogResult = cForm.ShowDialog();
                ImportInvoicePluginHost.GetSingleton().UnRegisterPluginEventBroker(cForm);
                // Any result other than OK clears both grids, but inpurtDateTable and _excleFplxdm
                // keep their earlier values.
                if (dialogResult != DialogResult.OK)
                {
                    excleDgv.DataSource = null;
                    fpDgv.DataSource = null;
                    return;

                }
                else
                {
                    tspzComb.Visible = true;
                    tspzLab.Visible = true;
                    // The special-type selection made in the dialog is copied back, because
                    // LoadInpurtDataTable reads the value from this combo box.
                    tspzComb.SelectedIndex = cForm.SelectedIndex;
                    inpurtDateTable = cForm.InpurtDateTable;
                }


            }
            // The whole batch is treated as the type named in the first row's 发票类型代码 cell, after
            // trimming spaces.
            _excleFplxdm = inpurtDateTable.Rows[0]["发票类型代码"].ToString().Trim();

            LoadInpurtDataTable(inpurtDateTable);
        }

        /// <summary>
        /// 异步加载excle待开票数据
        /// </summary>
        /// <param name="inpurtDateTable"></param>
        public void LoadInpurtDataTable(DataTable inpurtDateTable)
        {
            // Counters and the wrapper dictionary are reset first, so replies and totals from an
            // earlier batch are not counted against this one.
            succeedFP = 0;
            _currentSingleFpWarpers = new Dictionary<string, SingleFpkjWarper>();
            string kpyxm = "";
            // Requires a selected ComBoxMode item; its Value is passed to every converter as the
            // special-type argument.
            string tspz = ((ComBoxMode)tspzComb.SelectedItem).Value.ToString();
            kpyxm = "";
            // The conversion and the LoadFp database lookups run inside the overlay action;
            // everything that touches the grids is wrapped in action2 and sent through
            // InvokeHelper.InvokeAction.
            Action action = () =>
            {
                //后台生成开票对象
                try
                {
                    // Only 004, 007 and 026 are handled. Any other type shows a warning, clears
                    // both grids and returns.
                    switch (_excleFplxdm)
                    {
                        case "004":
                            _currentSingleFpWarpers = ExcelDR.ZHexcel004(inpurtDateTable, kpyxm, tspz);
                            // The request list is built from the same wrappers that go into the
                            // dictionary, which is what lets StartKp and HandleReplySkpKp match
                            // them by RequestId.
                            skpKpWarpers = Fp004Business.Request004Kp(_currentSingleFpWarpers.Values.ToList());
                            break;
                        case "007":
                            _currentSingleFpWarpers = ExcelDR.ZHexcel007(inpurtDateTable, kpyxm, tspz);
                            skpKpWarpers = Fp007Business.Request007Kp(_currentSingleFpWarpers.Values.ToList());
                            break;
                        case "026":
                            _currentSingleFpWarpers = ExcelDR.ZHexcel026(inpurtDateTable, kpyxm, tspz);
                            // The extra false argument is only passed for type 026.
                            skpKpWarpers = Fp026Business.Request026Kp(_currentSingleFpWarpers.Values.ToList(), false);
                            break;
                        default:
                            NotifacionHelper.SellaViaMessageWarningBox(this, "不支持该发票类型");
                            InvokeHelper.InvokeAction(this, new Action(ClearImportGrids));
                            return;
                    }
                }
                catch (Exception ex)
                {
                    NotifacionHelper.SellaViaMessageWarningBox(this, ex.Message);
                    InvokeHelper.InvokeAction(this, new Action(ClearImportGrids));
                    // When the failure comes before any request list exists DoTaskCount is set to
                    // zero; otherwise it is set to the size of the list left by the last
                    // successful load.
                    if (skpKpWarpers == null)
                    {
                        DoTaskCount = 0;
                    }
                    else
                    {
                        DoTaskCount = skpKpWarpers.Count;
                    }
                    return;
                }
                //加载已经开具成功的记录
                object fpkjs = this.LoadFp();

                // Columns are rebuilt for the file's type before binding, because each type
                // supplies its own view configuration.
                Action action2 = () =>
                {
                    //加载发票列表信息
                    GrideViewHelper.CreateColumn(this.fpDgv, FpBusinessBase.GetFpBussiness(_excleFplxdm).GetFpKjViewConfig());
                    if (_excleFplxdm == "026")
                    {
                        this.pushbtn.Visible = true;
                        this.fpglBtn.Visible = true;
                        // Type 026 shows the push and download buttons and uses column 7 as the
                        // progress column, which is filled from DownPrecent set in LoadFp; other
                        // types use -1 and hide both buttons.
                        fpDgv.PrecentColumnIndex = 7;
                    }
                    else
                    {
                        fpDgv.PrecentColumnIndex = -1;
                        this.pushbtn.Visible = false;
                        this.fpglBtn.Visible = false;
                    }
                    // Adds the IsCheck column that GetSelectFps and fpDgv_CellValueChanged later
                    // read as cell 0.
                    this.fpDgv.AddCheckFieldOrSetProcessField(true, "IsCheck");


                    //加载数据到dgv
                    ResetSelectTotals();
                    this.excleDgv.DataSource = inpurtDateTable;
                    this.fpDgv.DataSource = fpkjs;

                };
                InvokeHelper.InvokeAction(this, action2);

            };
            this.DoActionWithOpaqueLayer(this, action, "开始读取excle...", false, new List<Control>(), true);
        }
        /// <summary>
        /// 加载发票显示
        /// </summary>
        /// <returns></returns>
        public object LoadFp()
        {
            switch (_excleFplxdm)
            {
                case "004":
                    var fpkjs = new List<V_FpkpTs026>();
                    foreach (var item in this._currentSingleFpWarpers.Values)
                    {
                        V_FpkpTs026 fpkj = FpBusinessBase.GetFpBussiness(_excleFplxdm).QueryFpByRequestId(item.FpItem.RequestId);
                        if (fpkj == null)
                        {
                            fpkj = V_FpkpTs026.GetV_FpkpTs026(item.FpItem);
                        }
                        // More than 8 goods lines marks the invoice as list-type: 9 lines gives
                        // qdbz "1", 8 lines gives "0". The same rule is repeated for 007 and 026.
                        if (item.FpFyxms.Count > 8)
                        {
                            fpkj.qdbz = "1";
                        }
                        else
                        {
                            fpkj.qdbz = "0";
                        }
                        fpkjs.Add(fpkj);
                    }
                    return fpkjs;
                case "007":
                    var fpkjs1 = new List<V_FpkpTs026>();
                    foreach (var item in this._currentSingleFpWarpers.Values)
                    {
                        V_FpkpTs026 fpkj = FpBusinessBase.GetFpBussiness(_excleFplxdm).QueryFpByRequestId(item.FpItem.RequestId);
                        if (fpkj == null)
                        {
                            fpkj = V_FpkpTs026.GetV_FpkpTs026(item.FpItem);
                        }
                        if (item.FpFyxms.Count > 8)
                        {
                            fpkj.qdbz = "1";
                        }
                        else
                        {
                            fpkj.qdbz = "0";
                        }
                        fpkjs1.Add(fpkj);
                    }
                    return fpkjs1;
                case "026":
                    var fpkjs2 = new List<V_FpkpTs026>();
                    foreach (var item in this._currentSingleFpWarpers.Values)
                    {
                        V_FpkpTs026 fpkj = FpBusinessBase.GetFpBussiness(_excleFplxdm).QueryFpByRequestId(item.FpItem.RequestId);
                        if (fpkj == null)
                        {
                            fpkj = V_FpkpTs026.GetV_FpkpTs026(item.FpItem);
                        }
                        if (item.FpFyxms.Count > 8)
                        {
                            fpkj.qdbz = "1";
                        }
                        else
                        {
                            fpkj.qdbz = "0";
                        }
                        fpkjs2.Add(fpkj);

                        //判定文件是否已经存在
                        string downDir = ImportInvoicePluginHost.GetSingleton().SystemConfig.DzfpDir;
                        // File names are built from the download folder plus the code and number;
                        // with fpdm "X" and fphm "Y" the names are X_Y.pdf and X_Y_Items.pdf, the
                        // same pattern printBtn_Click checks.
                        string pdfWjMc = downDir + "\\" + fpkj.fpdm + "_" + fpkj.fphm + ".pdf";
                        string pdfWjItemMc = downDir + "\\" + fpkj.fpdm + "_" + fpkj.fphm + "_Items.pdf";
                        // A plain invoice needs only the main PDF to count as downloaded; a
                        // list-type one needs both files, and the progress is 0 or 100 with
                        // nothing in between.
                        if (fpkj.qdbz == "0")
                        {
                            if (File.Exists(pdfWjMc))
                            {
                                fpkj.DownPrecent = 100;
                            }
                            else
                            {
                                fpkj.DownPrecent = 0;
                            }
                        }
                        else
                        {
                            if (File.Exists(pdfWjMc) && File.Exists(pdfWjItemMc))
                            {
                                fpkj.DownPrecent = 100;
                            }
                            else
                            {
                                fpkj.DownPrecent = 0;
                            }
                        }

                    }
                    return fpkjs2;
                default:
                    NotifacionHelper.SellaViaMessageWarningBox(this, "不支持该发票类型");
                    break;
            }
            return null;

        }

        /// <summary>
        /// Issues the checked invoices: it validates the selection, asks for confirmation, saves
        /// every request through AddSkpKpRquest, then raises RequestSkpKpEvent for each and reports
        /// using the counters that HandleReplySkpKp updates.
        /// </summary>
        private void StartKp()
        {
            // Nothing is issued until an import has bound data to the raw grid.
            if (this.excleDgv.DataSource == null)
            {
                return;
            }
            succeedFP = 0;
            //获取到用于开票的excle数据
            List<object> selectObjects = this.fpDgv.GetSelectDataBoundItems();
            if (selectObjects.Count == 0)
            {
                NotifacionHelper.SellaViaMessageBox(this, "请先勾选要开票的数据");
                return;
            }
            string kpRequstId = "";
            for (int i = 0; i < selectObjects.Count; i++)
            {
                V_FpkpTs026 v_Fp = (V_FpkpTs026)selectObjects[i];
                // A selection is rejected as a whole if any checked row already has returnmsg
                // "成功", and the message lists those RequestIds one per line.
                if (v_Fp.returnmsg == "成功")
                {
                    kpRequstId = kpRequstId + v_Fp.RequestId + "\r\n";
                }
            }
            if (!string.IsNullOrWhiteSpace(kpRequstId))
            {
                NotifacionHelper.SellaViaMessageBox(this, "选择的以下发票已经开具成功:\r\n" + kpRequstId + "请重新选择!");
                return;
            }

            string alterMessage = "选中发票数：" + selectObjects.Count + "张，请确认是否要立即进行" + Fplxdm.GetFplxmcJc(fplxdm) + "开票？";
            if (NotifacionHelper.SellaViaMessageBox(this, alterMessage, "批量开票提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            if (this.StartImportKpEvent!=null)
            {
                // Raised with the number of checked invoices before any request is sent.
                this.StartImportKpEvent(this, new EventBrokerArgs<int>(new MessageData<int>(selectObjects.Count)));
            }
            // DoTaskCount is cleared here and counts replies from here on, so it also drives the
            // progress shown in the loop below.
            DoTaskCount = 0;
            Action action = () =>
                {
                    List<SkpKpWarper> sss = new List<SkpKpWarper>();
                    foreach (V_FpkpTs026 item in selectObjects)
                    {
                        // Each checked row is matched to its prepared request by RequestId; the
                        // rows come from the list that LoadInpurtDataTable built for the same
                        // wrappers.
                        SkpKpWarper SingleFpWarper = skpKpWarpers.Find(p => p.RequestSkpKp.RequestSubmitSkpKp.RequestId == item.RequestId);
                        sss.Add(SingleFpWarper);
                    }
                    // Every request is saved before any is sent, and the saved wrapper is attached
                    // to the request so it travels with the event.
                    foreach (SkpKpWarper SingleFpWarper in sss)
                    {
                        SingleFpkjWarper baseFpkjWarper = null;//这一块代码主要是为了保存到数据库，方便销票之用
                        bool addFpkjbase = FpBusinessBase.GetFpBussiness(_excleFplxdm).AddSkpKpRquest(SingleFpWarper.RequestSkpKp.RequestXml, SingleFpWarper.RequestSkpKp.RequestSubmitSkpKp.RequestId, out baseFpkjWarper, SingleFpWarper.Fp026PushInfor);
                        SingleFpWarper.BaseFpkjWarper = baseFpkjWarper;
                    }
                    foreach (SkpKpWarper item in sss)
                    {
                        SkpKpWarper SingleFpWarper = item;
                        SingleFpWarper.RequestKpTime = DateTime.Now;
                        if (this.RequestSkpKpEvent!=null)
                        {
                            this.RequestSkpKpEvent(this, new EventBrokerArgs<SkpKpWarper>(new MessageData<SkpKpWarper>(SingleFpWarper)));
                        }
                        // The percentage is replies so far over requests sent; with 10 requests
                        // and 4 replies it reads 40%.
                        int procent = ProcentHelper.GetProcent(DoTaskCount, sss.Count);
                        this.UpdateOpaqueLayerTipMsg("开始批量开票中..." + "进度" + procent + "%");
                        // Lets pending messages, including replies that change DoTaskCount, be
                        // processed between sends.
                        Application.DoEvents();
                    }
                    this.UpdateOpaqueLayerTipMsg("正在加载操作结果");
                    //加载已经开具成功的记录
                    object fpkjs = this.LoadFp();

                    Action action2 = () =>
                    {
                        // When the counts differ, the failure count is reported as replies
                        // received minus successes.
                        if (succeedFP == DoTaskCount)
                        {
                            NotifacionHelper.SellaViaMessageBox(this, "批量开票全部成功 开具总数为:" + succeedFP);
                        }
                        else
                        {
                            NotifacionHelper.SellaViaMessageBox(this, "开票完成结果如下:\r\n  开具成功发票数量:" + succeedFP + "\r\n  开具失败发票数量：" + (DoTaskCount - succeedFP));
                        }
                        //加载发票列表信息
                        this.fpDgv.DataSource = null;
                        ResetSelectTotals();
                        GrideViewHelper.CreateColumn(this.fpDgv, FpBusinessBase.GetFpBussiness(_excleFplxdm).GetFpKjViewConfig());
                        this.fpDgv.AddCheckFieldOrSetProcessField(true, "IsCheck");


                        this.fpDgv.DataSource = fpkjs;
                    };
                    InvokeHelper.InvokeAction(this, action2);
                };
            this.DoActionWithOpaqueLayer(this, action, "开始批量开票中...", false, new List<Control>(), true);
        }




        /// <summary>
        /// 接受开票结果
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        public void HandleReplySkpKp(object sender, EventBrokerArgs<SkpKpWarper> eventArgs)
        {
            // Only replies whose RequestId is in the current dictionary are counted, so replies
            // for another batch leave both counters unchanged.
            if (_currentSingleFpWarpers.ContainsKey(eventArgs.Data.Message.RequestSkpKp.RequestSubmitSkpKp.RequestId))
            {
                DoTaskCount++;
            }
            // A reply counts as a success only when FpkjReply is present and its returncode is
            // "0".
            if (_currentSingleFpWarpers.ContainsKey(eventArgs.Data.Message.RequestSkpKp.RequestSubmitSkpKp.RequestId) && eventArgs.Data.Message.FpkjReply != null && eventArgs.Data.Message.FpkjReply.returncode == "0")
            {
                succeedFP++;
            }
            LogManager.GetCurrentClassLogger().Info("开票结果：" + JsonConvert.SerializeObject(eventArgs.Data.Message.FpkjReply));
        }



        private void startKpBtn_Click(object sender, EventArgs e)
        {
            StartKp();
        }

        private void fpglBtn_Click(object sender, EventArgs e)
        {
            // Only checked rows that already have an fpdm are downloaded; with none the click does
            // nothing.
            List<IVBaseVFp> fpkpTs026s = GetSelectFps();
            if (fpkpTs026s.Count == 0)
            {
                return;
            }
            UserLoginMode userLogin = ImportInvoicePluginHost.GetSingleton().SkpLogin;
            DownSelectFile(fpkpTs026s, userLogin);



        }

        private void ReturnHomePageBtn_Click(object sender, EventArgs e)
        {
            ImportInvoicePluginHost.GetSingleton().NavigationToModule("首页", null);
        }

        /// <summary>
        /// Pushes the checked invoices that have a phone number or e-mail, waits for every reply,
        /// then reloads the grid.
        /// </summary>
        private void Push026Fpbtn_Click(object sender, EventArgs e)
        {
            UserLoginMode skpLoginInfor = ImportInvoicePluginHost.IskpPluginHost.SkpLogin;
            // A non-empty message from the token check stops the push and resets both push
            // counters.
            String tsmg = KpPdfBussiness.IsHaveAccessTokenAndBuyToken(skpLoginInfor.RegSkpxx.nsrsbh);
            if (!String.IsNullOrEmpty(tsmg))
            {
                NotifacionHelper.SellaViaMessageBox(tsmg);
                pushCount = 0;
                DoPushTaskCount = 0;
                return;
            }
            var selectObjects = this.fpDgv.GetSelectDataBoundItems();
            if (selectObjects.Count == 0)
            {
                NotifacionHelper.SellaViaMessageBox(this, "请先勾选要推送的发票");
                return;
            }
            Action action = () =>
                {
                    List<SingleFpkjWarper> selectSingleFpkjWarpers = new List<SingleFpkjWarper>();
                    List<SingleFpkjWarper> currentSingleFpkjWarpers = _currentSingleFpWarpers.Values.ToList();
                    foreach (V_FpkpTs026 item in selectObjects)
                    {
                        // Wrappers are found by RequestId in the current dictionary, in the order
                        // the rows were checked.
                        selectSingleFpkjWarpers.Add(currentSingleFpkjWarpers.Find(p => p.FpItem.RequestId == item.RequestId));
                    }
                    List<Push026FpMode> Push026Fpmodes = new List<Push026FpMode>();
                    foreach (SingleFpkjWarper fpWarper in selectSingleFpkjWarpers)
                    {
                        T_Fpkj026 T_Fpkj026 = (T_Fpkj026)fpWarper.FpItem;
                        // Invoices with neither a phone number nor an e-mail are skipped and are
                        // not counted in DoPushTaskCount.
                        if (String.IsNullOrEmpty(T_Fpkj026.tel) && String.IsNullOrEmpty(T_Fpkj026.email))
                        {
                            continue;
                        }
                        string requestId = fpWarper.FpItem.RequestId;
                        // The push uses the stored record's code, number, phone and e-mail, and a
                        // RequestId with no stored record is skipped.
                        T_Fpkj026 dzfp026 = Fp026Business.QueryFp(requestId);
                        if (dzfp026 != null)
                        {
                            Push026FpMode fpmodePush = new Push026FpMode();
                            fpmodePush.Skp = ImportInvoicePluginHost.GetSingleton().SkpLogin.RegSkpxx;
                            fpmodePush.IsPush = true;//是否推送
                            fpmodePush.PrintStyle = "0";//票样参数 0为第一种，1为第2种
                            fpmodePush.Tel = dzfp026.tel;//手机号
                            fpmodePush.Email = dzfp026.email;//邮箱
                            fpmodePush.Fpdm = dzfp026.fpdm;
                            fpmodePush.Fphm = dzfp026.fphm;
                            Push026Fpmodes.Add(fpmodePush);
                        }

                    }
                    pushCount = 0;
                    // The expected reply count is set before any event is raised, so replies that
                    // arrive during the loop are counted against the right total.
                    DoPushTaskCount = Push026Fpmodes.Count;
                    if (this.RequestPush026FpEvent!=null)
                    {
                        foreach (Push026FpMode push026Fpmode in Push026Fpmodes)
                        {
                            this.RequestPush026FpEvent(this, new EventBrokerArgs<Push026FpMode>(new MessageData<Push026FpMode>(push026Fpmode)));
                        }
                    }

                    // Waits in 100 ms steps until HandleReplyPush026Fp has counted every reply;
                    // with nothing to push both counts are zero and the wait ends at once.
                    while (pushCount != DoPushTaskCount)
                    {
                        Thread.Sleep(100);
                    }


                    this.UpdateOpaqueLayerTipMsg("正在加载操作结果");
                    //加载已经开具成功的记录
                    object fpkjs = this.LoadFp();
                    Action action2 = () =>
                        {
                            //加载发票列表信息
                            this.fpDgv.DataSource = null;
                            ResetSelectTotals();
                            GrideViewHelper.CreateColumn(this.fpDgv, FpBusinessBase.GetFpBussiness(_excleFplxdm).GetFpKjViewConfig());
                            this.fpDgv.AddCheckFieldOrSetProcessField(true, "IsCheck");


                            this.fpDgv.DataSource = fpkjs;

                        };
                    InvokeHelper.InvokeAction(this, action2);
                };
            string message = "                正在批量推送电子发票...";
            this.DoActionWithOpaqueLayer(this, action, message, false, new List<Control>(), true);

        }
        /// <summary>
        /// 处理推送发票结果
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        public void HandleReplyPush026Fp(object sender, EventBrokerArgs<Push026FpMode> eventArgs)
        {
            // Counts one reply; the push action's wait loop and HandlePushStepInfor both read this
            // counter.
            pushCount++;
        }
        /// <summary>
        /// 处理推送信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        public void HandlePushStepInfor(object sender, EventBrokerArgs<Push026FpMode> eventArgs)
        {
            // Progress is replies over expected pushes; 3 of 12 reads 25%, followed by the step's
            // RequestId and Result.
            int procent = ProcentHelper.GetProcent(pushCount, DoPushTaskCount);
            this.UpdateOpaqueLayerTipMsg("推送进度" + procent + "%，" + eventArgs.Data.Message.RequestId + "," + eventArgs.Data.Message.Result);
        }

        public void LeaveTabNavigation()
        {
        }

        public void ReEnterTabNavigation(object obj)
        {
            // Re-entering while the overlay is busy only shows a message, so a running batch is
            // not replaced by a new import.
            if (this.IsBusyOpaqueLayer())
            {
                NotifacionHelper.SellaViaMessageBox(this, "正在处理，你稍后再试！");
                return;
            }
            EnterTabNavigation(obj);
        }


        /// <summary>
        /// Resets the control for the given type code, fills the special-type list, and opens the
        /// import dialog straight away.
        /// </summary>
        public void EnterTabNavigation(object obj)
        {
            fpDgv.DataSource = null;
            this.excleDgv.DataSource = null;
            // This stays empty until LoadInpurtDataTable replaces it after a successful import.
            _currentSingleFpWarpers = new Dictionary<string, SingleFpkjWarper>();
            // The argument is stored as a type code through ToString, so a null argument cannot be
            // used.
            fplxdm = obj.ToString();
            if (fplxdm != "026")
            {
                printBtn.Visible = false;
            }
            this.inpurtPanle.Text = "解析Excle待开发票数据";
            this.fplxdmLab.Text = "发票类型:" + Fplxdm.GetFplxmcJc(obj.ToString());
            List<ComBoxMode> kpTspzInvoiceTypes = null;
            // The list is disabled here; the user picks the special type in the import dialog, and
            // InportData copies that choice back.
            tspzComb.Enabled = false;
            kpTspzInvoiceTypes = Fplxdm.GetKpTspzInvoiceTypes(fplxdm);
            if (fplxdm == "026")
            {
                printBtn.Visible = true;
            }
            else
            {
                printBtn.Visible = false;
            }
            tspzComb.DataSource = kpTspzInvoiceTypes;
            tspzComb.DisplayMember = "Name";
            tspzComb.ValueMember = "Value";
            // Index 0 is selected so that LoadInpurtDataTable always finds a selected item.
            tspzComb.SelectedIndex = 0;

            InportData();

        }

        /// <summary>
        /// Removes from the imported sheet every row whose 单据号 matches a checked invoice, then
        /// rebuilds all wrappers, requests and grids from what is left.
        /// </summary>
        private void RemoveInpurtDataBtn_Click(object sender, EventArgs e)
        {
            List<object> selectObjects = this.fpDgv.GetSelectDataBoundItems();
            if (selectObjects.Count == 0)
            {
                NotifacionHelper.SellaViaMessageBox(this, "请先勾选要移除带开票数据");
                return;
            }
            var v_FpkpTs026s = selectObjects.Select(p => (V_FpkpTs026)p).ToList();
            List<DataRow> removeRows = new List<DataRow>();
            // Matching rows are collected first and removed after the loop, because changing a
            // DataRowCollection while a foreach is enumerating it throws.
            foreach (DataRow item in inpurtDateTable.Rows)
            {
                var requestId = item["单据号"].ToString();
                var fpkpsTs026 = v_FpkpTs026s.Find(p => p.RequestId == requestId);
                if (fpkpsTs026 != null)
                {
                    removeRows.Add(item);
                }
            }
            foreach (var item in removeRows)
            {
                this.inpurtDateTable.Rows.Remove(item);
            }
            this.LoadInpurtDataTable(this.inpurtDateTable);
        }

        /// <summary>
        /// Printing applies only to type 026 and only when every checked invoice has its PDF files
        /// downloaded; other types fall through without any action.
        /// </summary>
        private void printBtn_Click(object sender, EventArgs e)
        {
            //确认是否是勾选了打印
            List<IVBaseVFp> fpkpTs026s = GetSelectFps();
            if (fpkpTs026s.Count == 0)
            {
                return;
            }
            UserLoginMode userLogin = ImportInvoicePluginHost.GetSingleton().SkpLogin;
            if (_excleFplxdm == "026")
            {
                // Print mode 2 is refused with a message before any file is checked.
                if (ImportInvoicePluginHost.GetSingleton().SystemConfig.FzfpPrintMode == 2)
                {
                    NotifacionHelper.SellaViaMessageBox(this, "批量打印，暂时只支持批量打印电子发票,不支持批量打印小票，请在“发票管理”-“发票推送”完成打印！");
                    return;
                }
                string downDir = ImportInvoicePluginHost.GetSingleton().SystemConfig.DzfpDir;
                foreach (var item in fpkpTs026s)
                {
                    //先确认是否下载完成

                    bool isHaveFile = false;
                    string pdfWjMc = downDir + "\\" + item.fpdm + "_" + item.fphm + ".pdf";
                    string pdfWjItemMc = downDir + "\\" + item.fpdm + "_" + item.fphm + "_Items.pdf";
                    // Uses the same file rule as LoadFp: one PDF for a plain invoice, both PDFs
                    // for a list-type one.
                    if (item.qdbz == "0")
                    {
                        if (File.Exists(pdfWjMc))
                        {
                            isHaveFile = true;
                        }
                    }
                    else
                    {
                        if (File.Exists(pdfWjMc) && File.Exists(pdfWjItemMc))
                        {
                            isHaveFile = true;
                        }
                    }
                    // At the first invoice without its files the user may start a download of all
                    // checked invoices, and printing stops either way.
                    if (!isHaveFile)
                    {
                        if (NotifacionHelper.SellaViaMessageBox(this, item.fpdm + "_" + item.fphm + "暂不能进行打印，pdf发票未完成下载，是否现在进行下载选中的发票？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == System.Windows.Forms.DialogResult.Yes)
                        {
                            DownSelectFile(fpkpTs026s, userLogin);
                        }
                        return;
                    }

                }
                using (PrintPdfForm printForm = new PrintPdfForm(fpkpTs026s, downDir))
                {
                    if (printForm.ShowDialog() != DialogResult.OK)
                    {
                        return;

                    }
                }

            }

        }

        //点击选择要下载的电子发票
        public void DownSelectFile(List<IVBaseVFp> fpkpTs026s, UserLoginMode userLogin)
        {
            Action action = () =>
            {
                DownCreateDzfpMode downCreateDzfpmode = new DownCreateDzfpMode(fpkpTs026s, userLogin.RegSkpxx);
                if (this.DownCreateDzfpFpEvent!=null)
                {
                    this.DownCreateDzfpFpEvent(this, new EventBrokerArgs<DownCreateDzfpMode>((new MessageData<DownCreateDzfpMode>(downCreateDzfpmode))));
                }
            };
            this.DoActionWithOpaqueLayer(this, action, "正在处理,请耐心等待......", true, new List<Control>(), true);
        }
        /// <summary>
        /// Filters the raw grid to the Excel rows of the clicked invoice, whose request id is read
        /// from cell 1 of fpDgv.
        /// </summary>
        private void fpDgv_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (this.fpDgv.CurrentRow == null)
            {
                return;
            }
            int currentRowIndex = this.fpDgv.CurrentRow.Index;
            if (currentRowIndex < 0)
            {
                return;
            }
            // The copy starts with the same rows in the same order, so a row's position in the
            // original maps to a position in the copy.
            DataTable selectInpurtDataTable = inpurtDateTable.Copy();
            string requestId = this.fpDgv.Rows[currentRowIndex].Cells[1].Value.ToString();
            // dtIndex is the position in the copy and only moves past kept rows, because each
            // removal shifts later rows up. For rows A, B, A and request B, A is removed at 0, B
            // is kept and the index becomes 1, then the last A is removed at 1.
            int dtIndex = 0;
            foreach (DataRow item in inpurtDateTable.Rows)
            {
                if (item["单据号"].ToString() != requestId)
                {
                    selectInpurtDataTable.Rows.RemoveAt(dtIndex);
                    continue;
                }
                dtIndex++;
            }
            this.excleDgv.DataSource = null;
            this.excleDgv.DataSource = selectInpurtDataTable;
        }

        //从列表中获取选中的发票
        public List<IVBaseVFp> GetSelectFps()
        {
            List<IVBaseVFp> fpkpTs026s = new List<IVBaseVFp>();
            for (int i = 0; i < this.fpDgv.Rows.Count; i++)
            {
                bool isSelect = Convert.ToBoolean(this.fpDgv.Rows[i].Cells[0].Value);
                if (!isSelect)
                {
                    continue;
                }
                V_FpkpTs026 v_Fpkp = (V_FpkpTs026)this.fpDgv.Rows[i].DataBoundItem;
                if (string.IsNullOrEmpty(v_Fpkp.fpdm))
                {
                    continue;
                }
                fpkpTs026s.Add(v_Fpkp);
            }
            return fpkpTs026s;
        }

        public event EventHandler<EventBrokerArgs<SkpKpWarper>> RequestSkpKpEvent;
        //点击选择要下载的电子发票
        public event EventHandler<EventBrokerArgs<DownCreateDzfpMode>> DownCreateDzfpFpEvent;

        public event EventHandler<EventBrokerArgs<int>> StartImportKpEvent;

        /// <summary>
        /// Keeps the totals in line with the check column: checking a row adds its amounts,
        /// unchecking subtracts them, and edits in other columns are ignored.
        /// </summary>
        private void fpDgv_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            int rowIndex = e.RowIndex;
            int colIndex = e.ColumnIndex;
            if (colIndex != 0)
                return;
            string requestId = this.fpDgv.Rows[rowIndex].Cells[1].Value.ToString();
            bool isChecked = (bool)this.fpDgv.Rows[rowIndex].Cells[colIndex].Value;
            // Amounts come from the wrapper looked up by the row's request id in cell 1, not from
            // the grid cells.
            decimal hjjeTemp = Convert.ToDecimal(_currentSingleFpWarpers[requestId].FpItem.hjje);
            decimal jshjTemp = Convert.ToDecimal(_currentSingleFpWarpers[requestId].FpItem.jshj);

            if (isChecked)
            {
                hjje = hjje + hjjeTemp;
                jshj = jshj + jshjTemp;
            }
            else
            {
                jshj = jshj - jshjTemp;
                hjje = hjje - hjjeTemp;
            }
            // Tax is derived instead of summed: checking rows with amounts 100 and 50 and totals
            // 113 and 56.5 gives hjje 150, jshj 169.5 and hjse 19.5.
            hjse = jshj - hjje;
            hjjeLb.Text = hjje.ToString();
            hjseLb.Text = hjse.ToString();
            jshjLb.Text = jshj.ToString();

        }

        /// <summary>
        /// Called before every rebinding of fpDgv, because a new list starts with no rows checked.
        /// </summary>
        private void ResetSelectTotals()
        {
            hjje = 0;
            hjse = 0;
            jshj = 0;
            hjjeLb.Text = hjje.ToString();
            hjseLb.Text = hjse.ToString();
            jshjLb.Text = jshj.ToString();
        }

        /// <summary>
        /// Used on the error paths of LoadInpurtDataTable through InvokeHelper.InvokeAction, so it
        /// runs as a single UI update.
        /// </summary>
        private void ClearImportGrids()
        {
            this.excleDgv.DataSource = null;
            this.fpDgv.DataSource = null;
            ResetSelectTotals();
        }
    }
}
