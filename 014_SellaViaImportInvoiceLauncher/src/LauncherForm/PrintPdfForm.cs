/*
 * A dialog for printing electronic invoices in a batch. Given invoice records and a PDF folder, it
 * lists the expected file paths and prints those that exist, using the printer and the SumatraPDF
 * option from the system config.
 */
using SellaVia.GDISkin.Helper;
using SellaVia.ImportInvoiceLauncher.Bll;
using SellaVia.SkpSdkApi.SkpApi.FPQueryMode;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SellaVia.ImportInvoiceLauncher.LauncherForm
{
    /// <summary>
    /// 电子发票批量打印：发票联 fpdm_fphm.pdf，有清单时加 fpdm_fphm_Items.pdf
    /// </summary>
    public class PrintPdfForm : UserLoginCloseForm
    {
        private ListBox fileList = new ListBox { Dock = DockStyle.Fill };
        private Button printBtn = new Button { Text = "打印", Dock = DockStyle.Bottom, Height = 32 };

        public PrintPdfForm(List<IVBaseVFp> fps, string pdfDir)
        {
            this.Text = "批量打印";
            this.ClientSize = new Size(500, 360);
            this.StartPosition = FormStartPosition.CenterParent;
            foreach (IVBaseVFp fp in fps)
            {
                // The path is folder\fpdm_fphm.pdf; for example, code 123 and number 456 give
                // folder\123_456.pdf.
                fileList.Items.Add(pdfDir + "\\" + fp.fpdm + "_" + fp.fphm + ".pdf");
                // When qdbz is "1", the invoice also has a list file, added right after the
                // invoice file as fpdm_fphm_Items.pdf.
                if (fp.qdbz == "1")
                {
                    fileList.Items.Add(pdfDir + "\\" + fp.fpdm + "_" + fp.fphm + "_Items.pdf");
                }
            }
            PuginPanle.Controls.Add(fileList);
            PuginPanle.Controls.Add(printBtn);
            printBtn.Click += printBtn_Click;
        }

        private void printBtn_Click(object sender, EventArgs e)
        {
            List<string> files = new List<string>();
            // Files listed but not found on disk are skipped without any message.
            foreach (string file in fileList.Items)
            {
                if (File.Exists(file))
                {
                    files.Add(file);
                }
            }
            // When no listed file exists, the dialog stays open and nothing is sent to the
            // printer.
            if (files.Count == 0)
            {
                NotifacionHelper.SellaViaMessageBox(this, "没有可打印的pdf发票文件");
                return;
            }
            var config = ImportInvoicePluginHost.GetSingleton().SystemConfig;
            // The printer name and the SumatraPDF flag are read from the current system config at
            // click time, so recent setting changes apply.
            KpPdfBussiness.PrintPdfFp026(files, config.DzfpPrintName, config.NotSumatraPDFPrint);
            // Closes the dialog with OK once the print call returns.
            this.DialogResult = DialogResult.OK;
        }
    }
}
