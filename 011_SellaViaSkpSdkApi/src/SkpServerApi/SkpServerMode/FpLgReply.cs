/*
 * Models the reply to an invoice purchase query: a return code, a message, and returndata as a
 * list of JqbhxlItem records, each with its own list of GroupItem entries. Decode registers
 * handlers on the SequelMaxNet Document for business/body paths, then parses the XML with Open.
 */
using System.Collections.Generic;
using SellaVia.Common.Util.SequelMaxNet;

namespace SellaVia.SkpSdkApi.SkpServerApi.SkpServerMode
{
    public class FPLGReply
    {
        public string returncode { get; set; }
        public string returnmsg { get; set; }
      
        public List<JqbhxlItem> returndata { get; set; }

        /// <summary>
        /// Handlers must be registered before Open, which runs them as matching elements are
        /// reached in the XML.
        /// </summary>
        public void Decode(string xml)
        {
            Document doc = new Document();
            doc.RegisterEndElementDelegate("business|body|returncode",
                delegate(string text)
                {
                    this.returncode = text;
                });
            doc.RegisterEndElementDelegate("business|body|returnmsg",
               delegate(string text)
               {
                   this.returnmsg = text;
               });
             doc.RegisterStartElementDelegate("business|body|returndata|jqbhxl", delegate(Element elem) 
             {   
             });
         
            doc.Open(xml);
        }
    }
    /// <summary>
    /// A record with four string fields and its own GroupItem list in lgxx, which stays null until
    /// something assigns it.
    /// </summary>
    public class JqbhxlItem
    {
        public string jqbh { get; set; }
        public string dqfpdm { get; set; }
        public string dqfphm { get; set; }
        public string zsyfs { get; set; }


        /// <summary>
        /// 领购发票指定实体类
        /// </summary>
        public List<GroupItem> lgxx { get; set; }
    }
    /// <summary>
    /// 领购发票指定类
    /// </summary>
    public class GroupItem
    { 
        public string fpdm { get; set; }
        public string qshm { get; set; }
        public string zzhm { get; set; }
        
        /// <summary>
        /// /*0:正常发售 1:已打印 2:已作废 3:已抵扣 4:认证正常 5: 认证相符 6: 认证不符  7: 无法认证 8: 失控 9: 非正常户 P:已上传  9S 代开正常发售  9R 代开已打印 9D 代开已开具蓝票  9Z 代开已开具红票   9W 代开已作废\
        /// </summary>
        public string fpfs { get; set; }
        /// <summary>
        /// /// 新增 10380021 待锁定 00发票冻结01可用发票02纳税人待领发票03开票系统领取纳税人待校验发票 12发票收回  
        /// </summary>
        public string syfs { get; set; }
        public string lgrq { get; set; }
        public string lgry { get; set; }
    }
  

}
