using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Text.RegularExpressions;
using Garmedor.Tests.Sics;
using Host;
using Xunit;

namespace Garmedor.Tests.Jobs
{
    /// <summary>
    /// The start jobs as a user does them in the host: scan login, domain login, dashboard, menu and log-out, session
    /// end, missing prerequisites and app links.
    /// </summary>
    [Collection(AcmpServerCollection.Name)]
    public sealed class StartTests : IDisposable
    {
        private readonly RemoteCertificateValidationCallback fixtureCheck = ServicePointManager.ServerCertificateValidationCallback;
        private readonly AcmpServerFixture fixture;
        private readonly string dataFolder = Path.Combine(Path.GetTempPath(), "garmedor-start-" + Guid.NewGuid());
        private HostSession session = new HostSession();
        private AcmpServer.Server ownServer;

        public StartTests(AcmpServerFixture fixture)
        {
            this.fixture = fixture;
            ServicePointManager.ServerCertificateValidationCallback = AcmpServerFixture.AppCheck;
        }

        public void Dispose()
        {
            ServicePointManager.ServerCertificateValidationCallback = fixtureCheck;
            ownServer?.Stop();
            Directory.Delete(dataFolder, true);
        }

        /// <summary>Runs a command on the element of the page whose line holds the text.</summary>
        internal static string On(HostSession session, string page, string command, string line, string value = null)
            => session.On(page, command, line, value);

        private string On(string page, string command, string line, string value = null) => On(session, page, command, line, value);

        /// <summary>Starts the app and accepts the privacy policy; gives the first-steps page.</summary>
        private string FirstSteps(string url = null)
        {
            session.Start(dataFolder, url);
            On(session.WaitFor("== Privacy policy =="), "tap", "button: Accept");
            return session.WaitFor("== First steps ==");
        }

        /// <summary>Fills the login page shown and logs in; the first time the server's certificate is trusted.</summary>
        private string LogIn(int port, string user = "admin", string password = "admin", bool savePassword = false, bool trust = true)
        {
            var page = session.WaitFor("== Log in ==");
            On(page, "type", "entry Server address:", "127.0.0.1");
            On(page, "type", "entry Port:", port.ToString());
            On(page, "type", "entry User:", user);
            On(page, "type", "entry Password:", password);
            if (savePassword)
                session.Run("tap " + (int.Parse(Regex.Match(page, @"\[(\d+)\] Save password").Groups[1].Value) + 1));
            On(page, "tap", "button: Log in");
            if (trust)
            {
                session.WaitFor("-- alert: Unknown certificate --");
                session.Run("answer Yes");
            }
            return session.WaitFor("== Dashboard ==");
        }

        private string SignIn(int port)
        {
            On(FirstSteps(), "tap", "link: Skip");
            return LogIn(port);
        }

        private string Menu(string entry)
        {
            var page = session.Run("tap 1");
            return On(page, "tap", "item: " + entry);
        }

        [Fact]
        public void A_scanned_login_code_fills_the_login_and_the_domain_user_signs_in()
        {
            On(FirstSteps(), "tap", "button: Scan QR code");
            session.WaitFor("camera: scanning");
            session.Run("scan {\"Sics\":\"127.0.0.1\",\"Port\":" + fixture.Server.Port + ",\"Acmp\":\"ACMP01\",\"Domain\":\"CORP\",\"Username\":\"jdoe\",\"AcmpServerId\":\"srv-1\"}");

            var page = session.WaitFor("== Log in ==");
            Assert.Contains("entry Domain: CORP", page);
            Assert.Contains("entry User: jdoe", page);
            On(page, "type", "entry Password:", "Passw0rd");
            On(page, "tap", "button: Log in");
            session.WaitFor("-- alert: Unknown certificate --");
            session.Run("answer Yes");

            // The dashboard counts the server's assets.
            session.WaitFor("== Dashboard ==");
            var counted = Enumerable.Range(0, 100).Select(_ => session.Render()).FirstOrDefault(p => Regex.IsMatch(p, @"Assets\n\[\d+\] [1-9]\d*\n"));
            Assert.NotNull(counted);
            Assert.Empty(session.Errors);
        }

        [Fact]
        public void The_dashboard_lists_a_scanned_asset_and_keeps_it_for_the_user_over_sleep_and_a_new_start()
        {
            var page = SignIn(fixture.Server.Port);
            On(page, "tap", "toolbar: ScanCommand");
            session.WaitFor("camera: scanning");
            session.Run("scan PC-001");
            session.WaitFor("== PC-001 ==");
            Menu("Assets");
            Menu("Dashboard");
            On(session.WaitFor("item: PC-001"), "tap", "item: PC-001");
            session.WaitFor("== PC-001 ==");

            session.Run("sleep");
            session = new HostSession();
            session.Start(dataFolder);
            LogIn(fixture.Server.Port, trust: false);
            session.WaitFor("item: PC-001");
        }

        [Fact]
        public void Log_out_from_the_menu_returns_to_the_login_and_forgets_the_saved_password()
        {
            On(FirstSteps(), "tap", "link: Skip");
            LogIn(fixture.Server.Port, savePassword: true);
            var page = session.Run("tap 1");
            Assert.Contains("item: Contacts", page);
            On(page, "tap", "button: Log out");

            page = session.WaitFor("== Log in ==");
            Assert.Contains("entry Password: \n", page);
            Assert.Matches(@"Save password\n\[\d+\] checkbox: \[ \]", page);
        }

        [Fact]
        public void A_session_that_ends_with_a_router_restart_asks_for_the_login_and_goes_back_after_it()
        {
            ownServer = new AcmpServer.Server();
            ownServer.Start(0);
            SignIn(ownServer.Port);
            Menu("Assets");
            session.WaitFor("== Assets ==");

            // The restarted router has forgotten the session: the next request finds the connection gone.
            ownServer.Stop();
            ownServer.Start(ownServer.Port);
            var page = session.WaitFor("== Assets ==");
            On(page, "type", "search Search:", "PC-001");

            page = session.WaitFor("== Log in ==");
            On(page, "type", "entry Password:", "admin");
            On(page, "tap", "button: Log in");
            // Back on the list, the search runs again and shows the one asset found.
            session.WaitFor("item: PC-001");
        }

        [Fact]
        public void An_older_router_without_file_transfer_shows_the_missing_prerequisites_after_the_login()
        {
            ownServer = new AcmpServer.Server { SicsVersion = "1.6" };
            ownServer.Start(0);
            On(FirstSteps(), "tap", "link: Skip");
            var page = session.WaitFor("== Log in ==");
            On(page, "type", "entry Server address:", "127.0.0.1");
            On(page, "type", "entry Port:", ownServer.Port.ToString());
            On(page, "type", "entry User:", "admin");
            On(page, "type", "entry Password:", "admin");
            On(page, "tap", "button: Log in");
            session.WaitFor("-- alert: Unknown certificate --");
            session.Run("answer Yes");

            page = session.WaitFor("Missing server functions");
            Assert.Contains("The router does not support file transfer.", page);
        }

        [Fact]
        public void An_app_link_that_started_the_app_opens_its_page_after_the_login()
        {
            On(FirstSteps("acmp://assets?s=PC-001"), "tap", "link: Skip");
            var page = session.WaitFor("== Log in ==");
            On(page, "type", "entry Server address:", "127.0.0.1");
            On(page, "type", "entry Port:", fixture.Server.Port.ToString());
            On(page, "type", "entry User:", "admin");
            On(page, "type", "entry Password:", "admin");
            On(page, "tap", "button: Log in");
            session.WaitFor("-- alert: Unknown certificate --");
            session.Run("answer Yes");

            // The search finds one asset, whose details open.
            session.WaitFor("== PC-001 ==");
        }

        [Fact]
        public void An_app_link_opened_while_signed_in_opens_its_page()
        {
            SignIn(fixture.Server.Port);
            // The id as the server writes it, in braces.
            session.Run("open acmp://contacts?id={A5000000-0000-4000-8000-000000000003}");
            session.WaitFor("== Carl Customer ==");

            // A link without a query opens its list unfiltered, not with the search of the link before it.
            session.Run("open acmp://locations?s=Building");
            session.WaitFor("search Filter: Building");
            session.Run("open acmp://contacts");
            var page = session.WaitFor("item: Anna Admin");
            Assert.Contains("search Filter: \n", page);

            // The link was taken once: the next login opens the dashboard.
            On(session.Run("tap 1"), "tap", "button: Log out");
            LogIn(fixture.Server.Port, trust: false);
        }
    }
}
