/*
 * Declares an empty helper class whose only member is a constructor that does nothing.
 */
using SellaVia.Common.UpdateCore.Core;
using SellaVia.Common.Util.Helpers;
using Newtonsoft.Json;

namespace SellaVia.Common.UpdateCore.Helper
{
    public class UpdateFileFolderHelper
    {
        public UpdateFileFolderHelper()
        {

        }
    }
}
