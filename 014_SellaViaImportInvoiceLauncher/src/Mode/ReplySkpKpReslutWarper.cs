/*
 * Holds a reply result as a return code and message, each a plain property over a private field.
 */
namespace SellaVia.ImportInvoiceLauncher.Mode
{
    public class ReplySkpKpReslutWarper
    {
        private string _returncode = null;
        private string _returnmsg = null;

        /// <summary>
        /// Overwrites the null field initialisers with empty strings, so readers get "" rather than
        /// null until a reply is recorded.
        /// </summary>
        public ReplySkpKpReslutWarper()
        {
            this.returncode = "";
            this.returnmsg = "";
        }

        public string returncode { 
            get 
            {
                return _returncode;  
            } 
            set
            {
                _returncode = value;
            } 
        }


        public string returnmsg { 
            get {
               return _returnmsg;
            } 
            set
            {
                _returnmsg = value;
            }  
        }

    }
}
