/*
 * Plain property bag with no logic of its own. The list and dictionary properties start empty, so
 * callers can add entries without a null check. The string properties start null and the flags
 * false until set. The class checks nothing, so empty or missing values pass through exactly as
 * they were set.
 */
using System.Collections.Generic;

namespace SellaVia.Common.Util.AppMode
{
    /// <summary>
    /// What a program hands to the bug reporter (BrileFen.exe) as Base64 of its JSON.
    /// </summary>
    public class BugReportMode
    {
        public string VersionName { get; set; }
        public string AppExeVersion { get; set; }
        public string AppPubVersion { get; set; }
        public string ReportAppName { get; set; }
        public string BugMessage { get; set; }
        public string BugStackTrace { get; set; }
        public bool IsQuestionReport { get; set; }
        public bool IsReportWithUi { get; set; }
        public List<string> LogDir { get; set; } = new List<string>();
        public string BugReportTempDir { get; set; }
        public string ReportFilePath { get; set; }
        public string RestartFilePath { get; set; }
        public Dictionary<string, string> RunParmDic { get; set; } = new Dictionary<string, string>();
        public List<string> ExtendFiles { get; set; } = new List<string>();
        public string SendEmailAddress { get; set; }
        public string SendEmailKey { get; set; }
        public List<string> ReceiveEmailAddress { get; set; } = new List<string>();
    }
}
