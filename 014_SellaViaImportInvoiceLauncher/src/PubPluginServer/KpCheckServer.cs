/*
 * Checks a spreadsheet-import table when a CheckExcleEx request arrives and appends one line,
 * "\r\n " plus a message, to CheckResult for each problem found, keeping whatever it already held.
 * The table must contain 开票人; when the 单据号 changes, that row must name an invoicer; and for type
 * codes 004 and 007 no row may carry a discount amount or tax.
 */
using System;
using System.Linq;
using SellaVia.CommonPluginCore.Core;
using SellaVia.ImportInvoiceLauncher.Mode;
using System.Windows.Forms;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.SdkCore.PubSubEvent;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.ImportInvoiceLauncher.Bll;
using SellaVia.Cszs.SdkCore.EventMatcher;
using Gma.System.MouseKeyHook;
using SellaVia.ImportInvoiceLauncher.SdkMode.PubSubEventEx;
using SellaVia.SkpSdkApi.DzfpPush;
using System.Data;

namespace SellaVia.ImportInvoiceLauncher.PubPluginServer
{
    //检查发票
    [PluginInfo("Excle开票验证服务", SellaVia.CommonPluginCore.Core.PluginType.SubClientPlugin, "1.0.0.0", "dev", true, 1, true, true)]
    public class KpCheckServer : ISubClientPlugin,
        ISubscriberCheckExcleEx, 
        IRegisterEvent
    {

        /// <summary>
        /// 本插件信息
        /// </summary>
        public PluginInfoAttribute PluginInfo { get; set; }
        /// <summary>
        /// 宿主程序
        /// </summary>
        public AbstractPluginHost PluginHost { get; set; }

        #region 监控excle表
        /// <summary>
        /// 监控数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        public void HandleRequestCheckExcleEx(object sender,
                                                              EventBrokerArgs<CheckDataTableMode> eventArgs)
        {
            // The invoice type is taken from the first row only and applied to every row; an empty
            // table gives an empty type.
            string fplxdm = eventArgs.Data.Message.DataTable.Rows.Count > 0 ? eventArgs.Data.Message.DataTable.Rows[0]["发票类型代码"].ToString() : "";
            // A missing 开票人 column gives one message and skips every row check, including the
            // discount check.
            if (!eventArgs.Data.Message.DataTable.Columns.Contains("开票人"))
            {
                eventArgs.Data.Message.CheckResult = eventArgs.Data.Message.CheckResult + "\r\n " + "缺少列开票人！";
            }
            else
            {
                // irow is 1-based, so the messages name spreadsheet data rows starting at 1.
                int irow = 0;
                string lastpdj = "";
                foreach (DataRow dataRow in eventArgs.Data.Message.DataTable.Rows)
                {
                    irow += 1;
                    string kpr = dataRow["开票人"].ToString().Trim();
                    string pdj = dataRow["单据号"].ToString().Trim();
                    if (!string.IsNullOrEmpty(pdj))
                    {
                        // Only a row whose 单据号 differs from the last non-blank one is checked, and
                        // blank 单据号 rows do not reset it: for "A","A","B" rows 1 and 3 are
                        // checked, and for "A","B","A" row 3 is checked again.
                        if (lastpdj != pdj)
                        {
                            lastpdj = pdj;
                            if (kpr == "")
                            {
                                eventArgs.Data.Message.CheckResult = eventArgs.Data.Message.CheckResult + "\r\n " + "第" + irow + "行，开票人不能为空！";
                            }
                        }
                    }

                    if (fplxdm == "004" || fplxdm == "007")
                    {
                        // A non-blank value in either column flags the row; when either column is
                        // absent, the DataRow indexer throws ArgumentException.
                        if (!string.IsNullOrWhiteSpace(dataRow["折扣金额"].ToString()) || !string.IsNullOrWhiteSpace(dataRow["折扣税额"].ToString()))
                        {
                            eventArgs.Data.Message.CheckResult = eventArgs.Data.Message.CheckResult + "\r\n " + "第" + irow + "行，专普票不能开折扣票！";
                        }
                    }

                }
            }
        }
        #endregion
    }


}
