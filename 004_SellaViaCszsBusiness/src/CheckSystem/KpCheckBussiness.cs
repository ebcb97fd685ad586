using SellaVia.Cszs.Mode.CheckSystem;
using SellaVia.Common.Util.Helpers;
using SellaVia.Cszs.Business.KpPlugin;
using SellaVia.Cszs.Mode.TaxOrgMode;
using SellaVia.Common.Util.Log;
using SellaVia.SkpSdkApi.Taxrsa;
using System.Security.Cryptography;
using SellaVia.Cszs.Mode;
using SellaVia.Cszs.Mode.Constant;
using SellaVia.Cszs.Business.Rest.RpInvoice;
using SellaVia.Cszs.Mode.BaseMode;
using SellaVia.Cszs.Business.Kernal;
using SellaVia.Cszs.Mode.HttpSysData;
using SellaVia.Cszs.Business.HttpSysData;
using SellaVia.Common.Json;
using SellaVia.Cszs.Mode.Rest;
using System.Windows.Forms;
using SellaVia.Cszs.Business.Rest.HttpSysData;
using SellaVia.Cszs.Business.Config;
using SellaVia.NetSocket.Util.Json;
using SellaVia.Cszs.Mode.Constants;
using SellaVia.Cszs.Mode.KpPlugin;
using SellaVia.Common.Util;
using SellaVia.GDISkin.Helper;
using SellaVia.Cszs.Business.Server.KpXmlUtil;
using SellaVia.Cszs.Resource;
using Newtonsoft.Json;

namespace SellaVia.Cszs.Business.CheckSystem
{
    public class KpCheckBussiness
    {
    }
}
