/*
 * Declares the KpCheckBussiness class in the check-system namespace with no members, so it holds
 * no state or behavior.
 */
using SellaVia.Cszs.Mode.CheckSystem;
using SellaVia.Common.Util.Helpers;
using SellaVia.Cszs.Business.KpPlugin;
using System.Security.Cryptography;
using SellaVia.Cszs.Mode;
using SellaVia.Cszs.Mode.HttpSysData;
using SellaVia.Cszs.Business.HttpSysData;
using System.Windows.Forms;
using SellaVia.Cszs.Business.Config;
using SellaVia.Cszs.Mode.KpPlugin;
using SellaVia.Common.Util;
using SellaVia.GDISkin.Helper;
using SellaVia.Cszs.Resource;
using Newtonsoft.Json;

namespace SellaVia.Cszs.Business.CheckSystem
{
    public class KpCheckBussiness
    {
    }
}
