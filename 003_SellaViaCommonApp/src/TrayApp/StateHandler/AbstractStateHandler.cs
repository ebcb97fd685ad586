/*
 * Base for each update step: a handler does its step's work on the shared DownloaderStateContext
 * and usually sets the next step on it.
 */
using SellaVia.Common.UpdateCore.CoreUpdateMode;
using SellaVia.Common.UpdateCore.Core;

namespace SellaVia.CommonApp.TrayApp.StateHandler
{
    public abstract class AbstractStateHandler:BaseStateStepMode
    {
        public abstract void Handle(DownloaderStateContext downStateContext);
    }
}
