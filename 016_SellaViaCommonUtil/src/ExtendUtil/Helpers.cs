/*
 * Three unrelated static helpers: a QR code renderer, a reducer of Chinese text to first pinyin
 * letters through GB2312 byte codes and a range table, and a PDF printer that runs an external
 * SumatraPDF or the default reader. They keep no state between calls.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using QRCoder;

namespace SellaVia.Common.ExtendUtil.Helper
{
    public static class QRCodeHelper
    {
        /// <summary>
        /// QR code image of the text.
        /// </summary>
        public static Image EnCodeQrICodeImage(string text)
        {
            // The generator, data and QRCode objects are disposed on return; the bitmap from
            // GetGraphic, 4 pixels per module, belongs to the caller.
            using (QRCodeGenerator generator = new QRCodeGenerator())
            using (QRCodeData data = generator.CreateQrCode(text, QRCodeGenerator.ECCLevel.M))
            using (QRCode code = new QRCode(data))
            {
                return code.GetGraphic(4);
            }
        }
    }

    public static class WordHelper
    {
        private static readonly int[] AreaCodes = { 45217, 45253, 45761, 46318, 46826, 47010, 47297, 47614, 48119, 48119, 49062, 49324, 49896, 50371, 50614, 50622, 50906, 51387, 51446, 52218, 52698, 52698, 52698, 52980, 53689, 54481, 55290 };
        private const string Letters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";

        /// <summary>
        /// The first pinyin letter of each Chinese character (GB2312 level 1); other characters are kept.
        /// </summary>
        public static string GetFirstPinyin(string text)
        {
            Encoding gb = Encoding.GetEncoding("GB2312");
            StringBuilder sb = new StringBuilder();
            foreach (char ch in text ?? "")
            {
                byte[] bytes = gb.GetBytes(ch.ToString());
                // One-byte results pass through unchanged; this covers ASCII and characters GB2312
                // replaces with a single fallback byte.
                if (bytes.Length < 2)
                {
                    sb.Append(ch);
                    continue;
                }
                // Big-endian code of the two bytes, e.g. 0xB0,0xA2 give 176*256+162 = 45218.
                int code = bytes[0] * 256 + bytes[1];
                char letter = ch;
                for (int i = 0; i < 26; i++)
                {
                    // Looks for the half-open range from AreaCodes[i] up to AreaCodes[i+1]; i+1
                    // reaches 26, the last of the 27 entries, a range whose bounds are equal is
                    // skipped, and a code in no range keeps the character.
                    if (code >= AreaCodes[i] && code < AreaCodes[i + 1] && AreaCodes[i] != AreaCodes[i + 1])
                    {
                        letter = Letters[i];
                        break;
                    }
                }
                sb.Append(letter);
            }
            return sb.ToString();
        }
    }

    public static class SumatraPDFHelper
    {
        /// <summary>
        /// Prints the PDF files on the printer with SumatraPDF (SetUpTool beside the program folder); with
        /// openInReader each file is instead opened in the default PDF reader, one after the other.
        /// </summary>
        public static void PrintPdfFile(List<string> pdfFiles, string printerName, bool openInReader)
        {
            // SetUpTool is looked for under the parent of the program folder, not inside it.
            string sumatra = Directory.GetParent(Application.StartupPath).FullName + @"\SetUpTool\SumatraPDF.exe";
            foreach (string pdf in pdfFiles)
            {
                ProcessStartInfo info = openInReader
                    ? new ProcessStartInfo(pdf) { UseShellExecute = true }
                    : new ProcessStartInfo(sumatra, "-print-to \"" + printerName + "\" -silent \"" + pdf + "\"") { UseShellExecute = false, CreateNoWindow = true };
                using (Process p = Process.Start(info))
                {
                    // Waiting makes the files go out one at a time; Start may return null for a
                    // shell start, hence the null check.
                    p?.WaitForExit();
                }
            }
        }
    }
}
