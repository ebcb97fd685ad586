/*
 * Maps full-width characters to half-width ones by editing a StringBuilder copy of the input in
 * place.
 */
using System.Text;

namespace SellaVia.Common.Util.Helpers
{
    public static class StringHelper
    {
        /// <summary>
        /// Full-width characters to half-width.
        /// </summary>
        public static string ToDBC(string input)
        {
            StringBuilder sb = new StringBuilder(input);
            for (int i = 0; i < sb.Length; i++)
            {
                // 12288 becomes a space, and codes 65281 to 65374 shift down by 65248, so 65313
                // ('Ａ') becomes 65 ('A').
                if (sb[i] == 12288) sb[i] = (char)32;
                else if (sb[i] > 65280 && sb[i] < 65375) sb[i] = (char)(sb[i] - 65248);
            }
            return sb.ToString();
        }
    }
}
