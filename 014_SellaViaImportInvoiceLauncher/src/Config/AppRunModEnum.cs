/*
 * Run modes: an unknown default (0) and data-import invoicing (6).
 */
namespace SellaVia.ImportInvoiceLauncher.Config
{
    public  enum AppRunModEnum
    {
        UnKnow0=0,
        KpInport6 = 6,//数据导入开票
    }
}
