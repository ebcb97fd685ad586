namespace SellaVia.Common.UpdateCore.Core
{
    /// <summary>
    /// Answers the updater on the named pipe; an empty reply means no objection.
    /// </summary>
    public class KpSystemWcfServer : IKpSystemWcfServer
    {
        public string RequestStopForUpdateApp()
        {
            return "";
        }

        public string CheckIsCanExitApp()
        {
            return "";
        }

        public string CheckIsCanUpdateApp()
        {
            return "";
        }
    }
}
