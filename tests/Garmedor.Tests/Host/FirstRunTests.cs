using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Text.RegularExpressions;
using Garmedor.Tests.Sics;
using Host;
using Xunit;

namespace Garmedor.Tests.Host
{
    /// <summary>
    /// The app started by the host on an empty data folder, used as a user would against the stand-in server.
    /// </summary>
    [Collection(AcmpServerCollection.Name)]
    public sealed class FirstRunTests : IDisposable
    {
        // The app's own certificate check asks the user about an unknown server; the server fixture's check,
        // which trusts the server's CA, is put back after each test.
        private readonly RemoteCertificateValidationCallback fixtureCheck = ServicePointManager.ServerCertificateValidationCallback;
        private readonly AcmpServerFixture fixture;
        private readonly string dataFolder = Path.Combine(Path.GetTempPath(), "garmedor-host-" + Guid.NewGuid());
        private readonly HostSession session = new HostSession();

        public FirstRunTests(AcmpServerFixture fixture)
        {
            this.fixture = fixture;
            ServicePointManager.ServerCertificateValidationCallback = AcmpServerFixture.AppCheck;
        }

        public void Dispose()
        {
            ServicePointManager.ServerCertificateValidationCallback = fixtureCheck;
            Directory.Delete(dataFolder, true);
        }

        /// <summary>Runs a command on the element of the page whose line holds the text.</summary>
        private string On(string page, string command, string line, string value = null, HostSession on = null)
            => (on ?? session).On(page, command, line, value);

        /// <summary>Accepts the privacy policy, skips the scan-login and signs in with the password, trusting the server.</summary>
        private void SignIn(string password)
        {
            session.Start(dataFolder);
            On(session.WaitFor("== Privacy policy =="), "tap", "button: Accept");
            On(session.WaitFor("== First steps =="), "tap", "link: Skip");
            var page = session.WaitFor("== Log in ==");
            On(page, "type", "entry Server address:", "127.0.0.1");
            On(page, "type", "entry Port:", fixture.Server.Port.ToString());
            On(page, "type", "entry User:", "admin");
            On(page, "type", "entry Password:", password);
            On(page, "tap", "button: Log in");
            session.WaitFor("-- alert: Unknown certificate --");
            session.Run("answer Yes");
        }

        [Fact]
        public void First_run_leads_from_the_privacy_policy_to_the_dashboard_and_a_second_start_signs_in_from_the_login()
        {
            SignIn("admin");

            var page = session.WaitFor("== Dashboard ==");
            Assert.Contains("menu (opens it)", page);
            Assert.Empty(session.Errors);

            var secondStart = new HostSession();
            secondStart.Start(dataFolder);
            page = secondStart.WaitFor("== Log in ==");
            Assert.Contains("entry Server address: 127.0.0.1", page);
            Assert.Contains("entry User: admin", page);

            // The server's CA saved on the first run is trusted now: no question, straight to the dashboard.
            On(page, "type", "entry Password:", "admin", secondStart);
            On(page, "tap", "button: Log in", on: secondStart);
            Assert.DoesNotContain("Unknown certificate", secondStart.WaitFor("== Dashboard =="));
        }

        [Fact]
        public void Wrong_password_shows_the_error_and_stays_on_the_login_page()
        {
            SignIn("wrong");

            var page = session.WaitFor("button: Log in\n");
            Assert.Contains("== Log in ==", page);
            Assert.Contains("The user name or password is wrong.", page);
        }
    }
}
