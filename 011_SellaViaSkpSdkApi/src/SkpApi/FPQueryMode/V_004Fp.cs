/*
 * Flat invoice row for lists, with display labels derived from the type code and the status code.
 * GetRequestId rebuilds the same fpdm_fphm key that SetKprqsj gives a stored header. A row and a
 * stored header with the same code and number therefore share a key.
 */
using System;

namespace SellaVia.SkpSdkApi.SkpApi.FPQueryMode
{
   public  class V_004Fp:IVBaseVFp
   {
       private string _fplxdm;
       public string fplxdm { get { return _fplxdm; } set { _fplxdm = value; } }
       public string qdbz { get; set; }
       private string _fpdm;
       public string fpdm { get { return _fpdm; } set { _fpdm = value; } }
       private string _fphm;
       public string fphm { get { return _fphm; } set { _fphm = value; } }
       private string _kpjh;
       public string kpjh { get { return _kpjh; } set { _kpjh = value; } }
       private DateTime _kprqsj;
       public  DateTime kprqsj { get { return _kprqsj; } set { _kprqsj = value; } }
       private string _hjje;
       public  string hjje { get { return _hjje; } set { _hjje = value; } }
       private string _hjse;
       public  string hjse { get { return _hjse; } set { _hjse = value; } }
       private string _jshj;
       public  string jshj { get { return _jshj; } set { _jshj = value; } }

       public string GetRequestId()
       {
           // For example, "1234567890" and "00012345" give "1234567890_00012345". A null code or
           // number becomes empty, so a missing code gives "_00012345".
           return fpdm+"_"+fphm;
       }

       private string _fpzt;
       public string fpzt { get { return _fpzt; } set { _fpzt = value; } }
       private string _fplxdmmc;
       public string fplxdmmc
       {
           // Derived from fplxdm on every read; a value assigned through the setter is
           // not what this returns.
           get
           {
               // Uses exact, case-sensitive string equality. "4", " 004" or null all fall through
               // to 未知.
               if (fplxdm=="004")
               {
                   return "专用发票";
               }
               else if (fplxdm == "005")
               {
                   return "机动车发票";
               }
               else if (fplxdm == "007")
               {
                   return "普通发票";
               }
               else if (fplxdm == "025")
               {
                   return "卷式发票";
               }
               else if (fplxdm == "026")
               {
                   return "电子发票";
               }
               else
                   return "未知";
           }
           set { _fplxdmmc = value; }
       }

       /// <summary>
       /// Read-only and recomputed on each read. fpzt "0" to "4" map to the five status labels. Any
       /// other value, including null or an empty string, gives 未知.
       /// </summary>
       public string fpzt_dis {
           get
           {
               if (fpzt=="0")
               {
                   return "已开具的正数发票";
               }
               else if (fpzt=="1")
               {
                   return "已开具的负数发票";
               }
               else if (fpzt=="2")
               {
                   return "空白作废发票";
               }
               else if (fpzt == "3")
               {
                   return "已开正数票的作废发票";
               }
               else if (fpzt == "4")
               {
                   return "已开负数票的作废发票";
               }
               else
               {
                   return "未知";
               }
           }
       }
   }
}
