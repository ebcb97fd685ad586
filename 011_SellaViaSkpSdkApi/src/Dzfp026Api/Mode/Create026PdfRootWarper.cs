/*
 * Groups the code-and-number request, the PDF request root and the PDF reply root for one PDF
 * creation.
 */
namespace SellaVia.SkpSdkApi.Dzfp026Api.Mode
{
    public class Create026PdfRootWarper
    {
        /// <summary>
        /// 请求
        /// </summary>
        public RequestCreate026PdfMode RequestCreate026PdfMode { get; set; }

        public RequestCreatePdfRootMode RequestCreate026PdfRoot { get; set; }


        public ReplyCreatePdfRootMode ReplyCreatePdfRoot { get; set; }
    }
}
