/*
 * Base for update state handlers, which do their step's work in Handle with the shared context.
 */
using SellaVia.Common.UpdateCore.Core;

namespace SellaVia.CommonApp.UpdateApp.StateHandler
{
    public abstract class AbstractStateHandler : BaseStateStepMode
    {

        public abstract void Handle(UpdaterStateContext updaterContext);
   

   
    }


}
