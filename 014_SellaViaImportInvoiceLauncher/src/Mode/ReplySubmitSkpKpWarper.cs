/*
 * Holds the fields of a submit reply: three ints, the strings dqfphm and dqfpdm, and a return code
 * and message; strings start null and ints 0.
 */
namespace SellaVia.ImportInvoiceLauncher.Mode
{
    public class ReplySubmitSkpKpWarper
    {
        public ReplySubmitSkpKpWarper()
        {

        }

        public int zsyfs { get; set; }
        public string dqfphm { get; set; }
        public string dqfpdm { get; set; }
        public int pdxh { get; set; }
        public int duzs { get; set; }
        public string Returnmsg { get; set; }
        public string Returncode { get; set; }
    }
}
