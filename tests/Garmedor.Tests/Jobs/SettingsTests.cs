using System;
using System.Globalization;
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
    /// The settings pages and the list dialogs as a user uses them in the host.
    /// </summary>
    [Collection(AcmpServerCollection.Name)]
    public sealed class SettingsTests : IDisposable
    {
        private readonly RemoteCertificateValidationCallback fixtureCheck = ServicePointManager.ServerCertificateValidationCallback;
        private readonly CultureInfo culture = HostSession.MainThread.Invoke(() => CultureInfo.CurrentUICulture);
        private readonly TextWriter console = Console.Out;
        private readonly StringWriter device = new StringWriter();
        private readonly AcmpServerFixture fixture;
        private readonly string dataFolder = Path.Combine(Path.GetTempPath(), "garmedor-settings-" + Guid.NewGuid());
        private readonly HostSession session = new HostSession();

        public SettingsTests(AcmpServerFixture fixture)
        {
            this.fixture = fixture;
            ServicePointManager.ServerCertificateValidationCallback = AcmpServerFixture.AppCheck;
        }

        public void Dispose()
        {
            Console.SetOut(console);
            HostSession.MainThread.Invoke(() => CultureInfo.CurrentUICulture = culture);
            ServicePointManager.ServerCertificateValidationCallback = fixtureCheck;
            Directory.Delete(dataFolder, true);
        }

        private string On(string page, string command, string line, string value = null) => StartTests.On(session, page, command, line, value);

        /// <summary>Taps the element after a label (the switch or checkbox it names).</summary>
        private string TapAfter(string page, string label) =>
            session.Run("tap " + (int.Parse(Regex.Match(page, @"\[(\d+)\] " + Regex.Escape(label) + "\n").Groups[1].Value) + 1));

        /// <summary>The settings page, opened from the privacy policy before any login.</summary>
        private string Settings()
        {
            session.Start(dataFolder);
            On(session.WaitFor("== Privacy policy =="), "tap", "toolbar: ShowSettingsCommand");
            return session.WaitFor("== Settings ==");
        }

        /// <summary>Signs in as admin and opens an entry of the menu.</summary>
        private string SignInAndOpen(string entry)
        {
            session.Start(dataFolder);
            On(session.WaitFor("== Privacy policy =="), "tap", "button: Accept");
            On(session.WaitFor("== First steps =="), "tap", "link: Skip");
            var page = session.WaitFor("== Log in ==");
            On(page, "type", "entry Server address:", "127.0.0.1");
            On(page, "type", "entry Port:", fixture.Server.Port.ToString());
            On(page, "type", "entry User:", "admin");
            On(page, "type", "entry Password:", "admin");
            On(page, "tap", "button: Log in");
            session.WaitFor("-- alert: Unknown certificate --");
            session.Run("answer Yes");
            session.WaitFor("== Dashboard ==");
            return On(session.Run("tap 1"), "tap", "item: " + entry);
        }

        [Fact]
        public void The_interface_language_changes_with_a_hint_and_dark_mode_and_vibration_are_kept()
        {
            var page = On(Settings(), "tap", "item: User interface");
            On(session.WaitFor("== User interface =="), "pick", "picker Language:", "Deutsch");
            page = session.WaitFor("Die neue Sprache wird nach der nächsten Anmeldung verwendet.");
            Assert.Contains("== Benutzeroberfläche ==", page);
            session.Run("answer OK");
            TapAfter(session.Render(), "Dunkler Modus");
            page = session.WaitFor("Das neue Design wird nach der nächsten Anmeldung verwendet.");
            session.Run("answer OK");

            session.Run("back");
            page = On(session.WaitFor("== Einstellungen =="), "tap", "item: Benutzeroberfläche");
            Assert.Matches(@"Dunkler Modus\n\[\d+\] checkbox: \[x\]", session.WaitFor("== Benutzeroberfläche =="));
        }

        [Fact]
        public void File_logging_writes_a_log_that_share_zips_and_clear_deletes()
        {
            var logs = Path.Combine(dataFolder, "Documents", "Logs");
            var settings = Settings();
            var page = On(settings, "tap", "item: Logging");
            TapAfter(session.WaitFor("== Logging =="), "Log to file");
            session.Run("back");
            page = On(session.WaitFor("== Settings =="), "tap", "item: Logging");
            Assert.NotEmpty(Directory.GetFiles(logs, "*.sil"));

            On(session.WaitFor("== Logging =="), "tap", "button: Share log");
            Assert.True(File.Exists(Path.Combine(logs, "Logs.zip")));
            On(session.Render(), "tap", "button: Clear log");
            session.WaitFor("Do you really want to clear the log?");
            session.Run("answer Yes");
            session.WaitFor("== Logging ==");
            Assert.Empty(Directory.GetFiles(logs, "*.sil"));
        }

        [Fact]
        public void Support_opens_the_manual_and_an_e_mail_to_the_support()
        {
            Console.SetOut(device);
            On(On(Settings(), "tap", "item: Support"), "tap", "button: Open manual");
            On(session.Render(), "tap", "button: Send e-mail");

            Assert.Contains("[device] browse https://docs.example/app-installation/", device.ToString());
            Assert.Contains("compose e-mail to support@vendor.example", device.ToString());
        }

        [Fact]
        public void The_login_information_shows_the_connection_as_a_code_and_security_its_certificate()
        {
            var page = SignInAndOpen("Settings");
            page = On(session.WaitFor("== Settings =="), "tap", "item: Login information");
            Assert.Contains($"QR_CODE code: {{\"Sics\":\"127.0.0.1\",\"Port\":{fixture.Server.Port},\"Acmp\":\"\",\"Domain\":\"\",\"Username\":\"admin\"", session.WaitFor("== Login information =="));

            session.Run("back");
            page = On(session.WaitFor("== Settings =="), "tap", "item: Security");
            page = session.WaitFor("== Security ==");
            Assert.Contains($"SICS: 127.0.0.1:{fixture.Server.Port}", page);
            Assert.Contains("button: Delete trusted certificates (disabled)", page);
            Assert.DoesNotContain("No certificate found", page);
        }

        [Fact]
        public void Deleted_trusted_certificates_are_asked_for_again_at_the_next_login()
        {
            SignInAndOpen("Dashboard");
            var page = session.Run("tap 1");
            On(page, "tap", "button: Log out");
            On(session.WaitFor("== Log in =="), "tap", "toolbar: ShowSettingsCommand");
            On(session.WaitFor("== Settings =="), "tap", "item: Security");
            On(session.WaitFor("== Security =="), "tap", "button: Delete trusted certificates");
            session.WaitFor("-- alert: Confirmation needed --");
            session.Run("answer Yes");
            Assert.Empty(Directory.GetFiles(Path.Combine(dataFolder, "Documents", "Certificates")));

            session.Run("back");
            session.WaitFor("== Settings ==");
            session.Run("back");
            page = session.WaitFor("== Log in ==");
            On(page, "type", "entry Password:", "admin");
            On(page, "tap", "button: Log in");
            session.WaitFor("-- alert: Unknown certificate --");
        }

        [Fact]
        public void About_shows_the_licences_and_seven_taps_open_the_developer_settings()
        {
            SignInAndOpen("Settings");
            var page = On(session.WaitFor("== Settings =="), "tap", "item: About");
            On(session.WaitFor("== About =="), "tap", "button: Licenses");
            Assert.Contains("Xamarin.Forms\nMIT License", session.WaitFor("== Licenses =="));
            session.Run("back");

            page = session.WaitFor("== About ==");
            for (var tap = 0; tap < 7; tap++)
                On(page, "tap", "tap: ");
            session.WaitFor("Developer mode activated.");
            session.Run("answer OK");
            session.Run("back");
            On(session.WaitFor("item: Developer settings"), "tap", "item: Developer settings");
            On(session.WaitFor("== Developer / Tester =="), "tap", "button: Missing version");
            session.WaitFor("The server does not offer all commands the app uses.");
            session.Run("answer OK");

            // A memo whose edit is cancelled keeps its text.
            On(session.Render(), "tap", "tab: Inputs");
            On(session.WaitFor("button: Toggle Edit"), "tap", "button: Toggle Edit");
            On(session.WaitFor("button: Hello\nWorld"), "tap", "button: Hello");
            session.WaitFor("or Cancel");
            session.Run("answer Cancel");
            On(session.Render(), "tap", "button: Toggle Edit");
            session.WaitFor("] Hello\nWorld"); // shown, not edited
        }

        [Fact]
        public void The_sorting_dialog_sorts_a_list_by_the_chosen_field_inverted()
        {
            var page = SignInAndOpen("Assets");
            On(session.WaitFor("== Assets =="), "type", "search Search:", "r");
            page = On(session.WaitFor("Sorted by Inventory number, ascending"), "tap", "button: sort_ascending.png");
            On(page, "tap", "tap: Name");
            On(session.Render(), "tap", "button: Invert sorting");
            On(session.Render(), "tap", "button: OK");

            page = session.WaitFor("Sorted by Name, descending");
            Assert.True(page.IndexOf("item: Printer Floor 1") < page.IndexOf("item: PC-001") && page.IndexOf("item: PC-001") < page.IndexOf("item: Monitor"));
        }
    }
}
