using Garmedor.Acmp.App;
using Garmedor.Acmp.App.Extensions;
using Garmedor.Acmp.App.Libs.Models;
using Garmedor.Acmp.App.Models;
using Newtonsoft.Json;
using Prism.Unity;
using Unity;
using Xunit;

namespace Garmedor.Tests.App
{
    public class ScanTests
    {
        static ScanTests()
        {
            CompositionRoot.RegisterAcmpAppNavigation(new UnityContainerExtension(new UnityContainer()));
        }

        [Fact]
        public void Scan_led_by_a_page_name_searches_that_page_for_the_rest()
        {
            var text = new BarcodeScanResult { Success = true, Text = "/Assets/PC-01/2" }.ParseText(out var category);

            Assert.Equal("Assets", category);
            Assert.Equal("PC-01/2", text);
        }

        [Fact]
        public void Scan_led_by_no_page_name_is_searched_whole()
        {
            var text = new BarcodeScanResult { Success = true, Text = "Room 4/PC-01" }.ParseText(out var category);

            Assert.Equal(string.Empty, category);
            Assert.Equal("Room 4/PC-01", text);
        }

        [Fact]
        public void Login_qr_code_fills_the_login_without_the_password()
        {
            var shared = new LoginInformation(_ => { })
            {
                SicsServer = "sics.local", SicsPort = 3951, AcmpServer = "acmp", AcmpServerId = "7",
                DomainName = "CORP", User = "admin", Password = "secret"
            };
            var code = shared.GetCode();

            var scanned = new LoginInformation(_ => { }) { Password = "typed" };
            scanned.InitFromScanData(JsonConvert.DeserializeObject<LoginQrCodeData>(code));

            Assert.DoesNotContain("secret", code);
            Assert.Equal(("sics.local", 3951, "acmp", "7", "CORP", "admin"),
                (scanned.SicsServer, scanned.SicsPort, scanned.AcmpServer, scanned.AcmpServerId, scanned.DomainName, scanned.User));
            Assert.Equal(CredentialType.DomainCredentials, scanned.CredentialType);
            Assert.Equal(string.Empty, scanned.Password);
        }
    }
}
