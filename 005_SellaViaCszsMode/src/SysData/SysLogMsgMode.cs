/*
 * Pairs a log message text with a System.Drawing color for its font; the only constructor takes
 * both, and both stay writable.
 */
using System.Drawing;

namespace SellaVia.Cszs.Mode.SysData
{
    public class SysLogMsgMode
    {
        public Color FontColor
        {
            get;
            set;
        }
        public SysLogMsgMode(string tipMessage, Color fontColor)
        {
            this.FontColor = fontColor;
            this.TipMessage = tipMessage;
        }

        public string TipMessage
        {
            get;
            set;
        }
        
    }
}
