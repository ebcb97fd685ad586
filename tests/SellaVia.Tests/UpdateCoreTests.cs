/*
 * Checks that UpdateUrlHelper.GetAppUpdateUrl fills a PublishAppConfig with the FTP details given
 * to a VendorStandIn, whose proxy serves as the process-wide default while the test runs.
 */
using System.Net;
using SellaVia.Common.UpdateCore.Core;
using SellaVia.Common.UpdateCore.Helper;
using Xunit;

namespace SellaVia.Tests
{
    public class UpdateCoreTests
    {
        [Fact]
        public void UpdateAddressLookupGivesTheFtpServerWithItsDecodedPassword()
        {
            using (var vendor = new VendorStandIn("--ftp 127.0.0.1:2121 --ftp-user upd --ftp-pass s3cret --ftp-dir /update/"))
            {
                var saved = WebRequest.DefaultWebProxy;
                // The default proxy is global, so it is restored in finally even when an assert
                // fails.
                WebRequest.DefaultWebProxy = vendor.Proxy;
                try
                {
                    var cfg = new PublishAppConfig { VersionName = "正式版" };
                    Assert.True(UpdateUrlHelper.GetAppUpdateUrl(cfg, "cszs"));
                    Assert.Equal("127.0.0.1", cfg.IP);
                    Assert.Equal(2121, cfg.Port);
                    Assert.Equal("upd", cfg.UserName);
                    Assert.Equal("s3cret", cfg.Password);
                    Assert.Equal("/update", cfg.FtpBaseFolder);

                    // Inside the vendor's own network (no known version name) nothing is asked.
                    var inside = new PublishAppConfig { VersionName = "开发版", FtpBaseFolder = "/keep" };
                    Assert.True(UpdateUrlHelper.GetAppUpdateUrl(inside, "cszs"));
                    // The preset "/keep" survives, so success here leaves fields untouched.
                    Assert.Equal("/keep", inside.FtpBaseFolder);
                }
                finally { WebRequest.DefaultWebProxy = saved; }
            }
        }
    }
}
