/*
 * Event payloads for the start, per-file and finish events of folder copy and archive extraction.
 */
using System;

namespace SellaVia.Common.Util.Event
{
    public class OpStartEventArgs : EventArgs
    {
        public OpStartEventArgs(string filePath, string tipMsg = "")
        {
            FilePath = filePath;
            TipMsg = tipMsg;
        }

        public string FilePath { get; set; }
        public string TipMsg { get; set; }
    }

    public class OpFileEventArgs : EventArgs
    {
        public OpFileEventArgs(string filePath, string tipMsg = "")
        {
            FilePath = filePath;
            // An empty or null tip falls back to the file path, so a handler can always show
            // TipMsg. OpStartEventArgs keeps the empty default instead.
            TipMsg = string.IsNullOrEmpty(tipMsg) ? filePath : tipMsg;
        }

        public string FilePath { get; set; }
        public string TipMsg { get; set; }
    }

    public class OpFinishEventArgs : EventArgs
    {
        public OpFinishEventArgs(string tipMsg)
        {
            TipMsg = tipMsg;
        }

        public string TipMsg { get; set; }
    }
}
