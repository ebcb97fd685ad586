using System.Net;
using SellaVia.SkpSdkApi.Dzfp026Api.ApiHelper;
using Xunit;

namespace SellaVia.Tests
{
    public class EInvoiceTests
    {
        [Fact]
        public void PlatformHandshakeGivesAnAccessToken()
        {
            using (var vendor = new VendorStandIn())
            {
                // The platform calls go through WebRequest.DefaultWebProxy. It is pointed at the
                // vendor and restored in finally, so later tests in the process get their own
                // proxy back.
                var saved = WebRequest.DefaultWebProxy;
                WebRequest.DefaultWebProxy = vendor.Proxy;
                try
                {
                    Assert.Equal("SUCCESS", Fp026WebAccessHelper.SendAccessBuyTokenRequest("91110000000000000X").result);
                    var token = Fp026WebAccessHelper.SendAccessTokenRequest();
                    Assert.Equal("SUCCESS", token.result);
                    Assert.False(string.IsNullOrEmpty(token.rows.access_token));

                }
                finally { WebRequest.DefaultWebProxy = saved; }
            }
        }
    }
}
