using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Garmedor.Tests.Sics;
using Host;
using Xunit;

namespace Garmedor.Tests.Jobs
{
    /// <summary>
    /// The app signed in once on a server of its own (merging deletes a seeded ticket), for the class's tests.
    /// </summary>
    public sealed class HelpdeskItemsSession : IDisposable
    {
        private readonly System.Net.Security.RemoteCertificateValidationCallback fixtureCheck = ServicePointManager.ServerCertificateValidationCallback;
        private readonly string dataFolder = Path.Combine(Path.GetTempPath(), "garmedor-helpdesk-" + Guid.NewGuid());

        public HelpdeskItemsSession()
        {
            Server.Start(0);
            ServicePointManager.ServerCertificateValidationCallback = AcmpServerFixture.AppCheck;
            Session.Start(dataFolder);
            On(Session.WaitFor("== Privacy policy =="), "tap", "button: Accept");
            On(Session.WaitFor("== First steps =="), "tap", "link: Skip");
            var page = Session.WaitFor("== Log in ==");
            On(page, "type", "entry Server address:", "127.0.0.1");
            On(page, "type", "entry Port:", Server.Port.ToString());
            On(page, "type", "entry User:", "admin");
            On(page, "type", "entry Password:", "admin");
            On(page, "tap", "button: Log in");
            Session.WaitFor("-- alert: Unknown certificate --");
            Session.Run("answer Yes");
            Session.WaitFor("== Dashboard ==");
        }

        public AcmpServer.Server Server { get; } = new AcmpServer.Server();

        public HostSession Session { get; } = new HostSession();

        /// <summary>Runs a command on the element of the page whose line holds the text.</summary>
        public string On(string page, string command, string line, string value = null)
            => Session.On(page, command, line, value);

        /// <summary>Waits for the line, then runs the command on it.</summary>
        public string When(string line, string command = "tap", string value = null)
            => On(Session.WaitFor(line), command, line, value);

        /// <summary>Opens a menu entry.</summary>
        public string Menu(string entry)
        {
            When("menu (opens it)");
            return When("item: " + entry);
        }

        /// <summary>Searches the seeded tickets (numbers 1001 to 1004) and opens the one with the title.</summary>
        public string OpenTicket(string title)
        {
            Menu("Ticket search");
            When("search Filter:", "type", "100");
            When(title);
            // Shown (enabled) once the ticket has loaded and the page is idle.
            return Session.WaitFor("toolbar: Working time");
        }

        public void Dispose()
        {
            ServicePointManager.ServerCertificateValidationCallback = fixtureCheck;
            // The server runs on with the process: stopped, it would send the app still signed in to it to its
            // login page while the next test class starts its own app.
            Directory.Delete(dataFolder, true);
        }
    }

    /// <summary>
    /// The jobs on a ticket's items, used through the host as a user would: working times, costs, attachments,
    /// linked tickets and assets, merging, resubmission, text modules in the HTML editor, calling the contact, and the
    /// e-mail monitor.
    /// </summary>
    [Collection(AcmpServerCollection.Name)]
    public sealed class HelpdeskItemsTests : IClassFixture<HelpdeskItemsSession>
    {
        private readonly HelpdeskItemsSession app;

        public HelpdeskItemsTests(HelpdeskItemsSession app)
        {
            this.app = app;
        }

        [Fact]
        public void Editing_a_working_time_shows_its_values_and_saves_the_new_duration()
        {
            app.OpenTicket("Printer on floor 1 jams");
            app.When("tab: More");
            app.When("item: Working times");
            app.When("Inspected the printer");
            app.When("toolbar: EditItemCommand");

            var page = app.Session.WaitFor("toolbar: SaveCommand");
            Assert.Contains("entry Duration (minutes): 30", page);
            Assert.Contains("time: 09:30", page);
            app.On(page, "type", "entry Duration (minutes):", "45");
            app.When("toolbar: SaveCommand");
            Assert.Contains("Inspected the printer", app.Session.WaitFor("45 minutes"));
        }

        [Fact]
        public void A_new_ticket_cost_is_listed_with_its_sum()
        {
            app.OpenTicket("Toner low on the floor 1 printer");
            app.When("toolbar: New ticket cost");
            app.When("entry Unit price:", "type", "12.50");
            app.When("entry Amount:", "type", "3");
            app.When("entry Category:", "type", "Toner");
            app.When("toolbar: SaveCommand");
            app.When("tab: More");
            app.When("item: Ticket costs");
            Assert.Contains("Toner | 37.50", app.Session.WaitFor("37.50"));
        }

        [Fact]
        public void A_picked_file_is_attached_and_can_be_downloaded()
        {
            var file = Path.Combine(Path.GetTempPath(), "attached-" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".txt");
            File.WriteAllText(file, "the log");
            var ask = global::Xamarin.Essentials.StandIn.AskFilePath;
            global::Xamarin.Essentials.StandIn.AskFilePath = what => Task.FromResult(file);
            try
            {
                app.OpenTicket("Printer on floor 1 jams");
                app.When("tab: More");
                app.When("item: Attachments");
                app.When("toolbar: AddItemCommand");
                app.When("item: " + Path.GetFileName(file));
                app.When("button: Download");
                app.Session.WaitFor("button: Open");
            }
            finally
            {
                global::Xamarin.Essentials.StandIn.AskFilePath = ask;
                File.Delete(file);
            }
        }

        [Fact]
        public void The_more_tab_lists_the_linked_tickets_and_the_assets()
        {
            app.OpenTicket("Printer on floor 1 jams");
            app.When("tab: More");
            app.When("item: Tickets");
            app.Session.WaitFor("item: 1002 - Toner low on the floor 1 printer");
            app.Session.Run("back");
            // The ticket reloads on coming back; the tab's items answer once it is idle.
            app.Session.WaitFor("toolbar: Working time");
            app.When("item: Assets");
            app.Session.WaitFor("item: Printer Floor 1");
        }

        [Fact]
        public void Merging_shows_the_target_ticket_and_the_source_is_gone()
        {
            app.OpenTicket("VPN connection drops");
            app.When("toolbar: Merge ticket");
            app.When("search Search:", "type", "toner");
            app.When("button: Merge ticket");
            app.Session.WaitFor("-- alert: Confirmation needed --");
            app.Session.Run("answer OK");
            app.Session.WaitFor("== Toner low on the floor 1 printer ==");

            app.Menu("Ticket search");
            app.When("search Filter:", "type", "VPN");
            app.Session.WaitFor("No tickets found.");
        }

        [Fact]
        public void A_new_resubmission_defaults_to_nine_and_shows_on_the_ticket()
        {
            app.OpenTicket("Toner low on the floor 1 printer");
            app.When("toolbar: New resubmission");
            var page = app.Session.WaitFor("== New resubmission ==");
            Assert.Contains("time: 09:00", page);
            app.On(page, "type", "entry Subject:", "Order toner");
            app.When("toolbar: SaveCommand");
            app.When("tap: Pending");
            app.Session.WaitFor("Order toner");
        }

        [Fact]
        public void A_text_module_goes_into_the_html_editor_and_the_edited_description_back()
        {
            app.OpenTicket("Toner low on the floor 1 printer");
            app.When("toolbar: EditItemCommand");
            app.When("button: Edit description");
            app.When("web editor:", "type", "<p>Toner is empty.</p>");
            app.When("toolbar: AddTextModuleCommand");
            app.When("item: Restart");
            app.Session.WaitFor("Please restart the device and try again.");
            app.When("toolbar: AddCommand");
            app.Session.WaitFor("web editor: <p>Toner is empty.</p>Please restart the device and try again.");
            app.When("toolbar: SaveCommand");
            app.Session.WaitFor("<body><p>Toner is empty.</p>Please restart the device and try again.</body>");
        }

        [Fact]
        public void Calling_the_contact_dials_the_picked_number()
        {
            app.OpenTicket("Printer on floor 1 jams");
            var console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                app.When("toolbar: Call contact");
                app.When("item: Phone - +49 89 2000-3");
            }
            finally
            {
                Console.SetOut(console);
            }
            Assert.Contains("[device] dial +49 89 2000-3", output.ToString());
            app.When("button: Cancel");
        }

        [Fact]
        public void The_email_monitor_lists_the_failed_emails_and_shows_one()
        {
            var page = app.Menu("E-mail monitor");
            page = app.Session.WaitFor("item: Reports");
            Assert.Equal(3, page.Split('\n').Count(l => l.Contains("] item: ")));
            app.On(page, "tap", "Weekly asset report");
            app.Session.WaitFor("Message size exceeds the limit");
        }
    }
}
