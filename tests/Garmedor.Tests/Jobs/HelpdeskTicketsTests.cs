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
    /// The app signed in once to a server of its own (its tickets change only here), for the helpdesk jobs.
    /// </summary>
    public sealed class HelpdeskSession : IDisposable
    {
        private readonly string dataFolder = Path.Combine(Path.GetTempPath(), "garmedor-helpdesk-" + Guid.NewGuid());

        public HelpdeskSession() => Server.Start(0);

        public AcmpServer.Server Server { get; } = new AcmpServer.Server();

        public HostSession Host { get; } = new HostSession();

        public bool SignedIn { get; set; }

        public string DataFolder => dataFolder;

        public void Dispose()
        {
            // The server runs on with the process: stopped, it would send the app still signed in to it to its
            // login page while the next test class starts its own app.
            Directory.Delete(dataFolder, true);
        }
    }

    [Collection(AcmpServerCollection.Name)]
    public sealed class HelpdeskTicketsTests : IClassFixture<HelpdeskSession>, IDisposable
    {
        private readonly RemoteCertificateValidationCallback fixtureCheck = ServicePointManager.ServerCertificateValidationCallback;
        private readonly HostSession session;

        public HelpdeskTicketsTests(HelpdeskSession helpdesk)
        {
            session = helpdesk.Host;
            ServicePointManager.ServerCertificateValidationCallback = AcmpServerFixture.AppCheck;
            if (!helpdesk.SignedIn)
            {
                session.Start(helpdesk.DataFolder);
                On(session.WaitFor("== Privacy policy =="), "tap", "button: Accept");
                On(session.WaitFor("== First steps =="), "tap", "link: Skip");
                var page = session.WaitFor("== Log in ==");
                On(page, "type", "entry Server address:", "127.0.0.1");
                On(page, "type", "entry Port:", helpdesk.Server.Port.ToString());
                On(page, "type", "entry User:", "admin");
                On(page, "type", "entry Password:", "admin");
                On(page, "tap", "button: Log in");
                session.WaitFor("-- alert: Unknown certificate --");
                session.Run("answer Yes");
                session.WaitFor("== Dashboard ==");
                helpdesk.SignedIn = true;
            }
        }

        public void Dispose() => ServicePointManager.ServerCertificateValidationCallback = fixtureCheck;

        /// <summary>Runs a command on the element of the page whose line holds the text.</summary>
        private string On(string page, string command, string line, string value = null)
            => session.On(page, command, line, value);

        private string Menu(string item) => On(On(session.Render(), "tap", "menu (opens it)"), "tap", "item: " + item);

        /// <summary>Searches the tickets for the text (one hit opens its details).</summary>
        private string Search(string text, string shows)
        {
            Menu("Ticket search");
            On(session.WaitFor("search Filter:"), "type", "search Filter:", text);
            return session.WaitFor(shows);
        }

        [Fact]
        public void Ticket_management_lists_the_user_queries_by_folder_and_opens_the_tickets_of_one()
        {
            Search("VPN", "== VPN connection drops =="); // a ticket left hands on no query
            Menu("Ticket management");
            var page = session.WaitFor("item: Network tickets");
            Assert.Contains("-- Helpdesk --", page);
            Assert.Contains("item: My tickets", page);
            Assert.DoesNotContain("Closed tickets", page); // a system query

            // The query's only ticket is listed, not opened.
            page = On(page, "tap", "item: Network tickets");
            Assert.Contains("item: 1003 - VPN connection drops", session.WaitFor("== Network tickets =="));
        }

        [Fact]
        public void A_query_set_as_default_opens_from_the_menu_and_can_be_unset_there()
        {
            Menu("Ticket management");
            On(session.WaitFor("item: My tickets"), "tap", "item: My tickets");
            On(session.WaitFor("toolbar: SetDefaultQueryCommand"), "tap", "toolbar: SetDefaultQueryCommand");

            Menu("Default query");
            var page = session.WaitFor("item: 1001 - Printer on floor 1 jams");
            Assert.Contains("== My tickets ==", page);
            Assert.Contains("toolbar: RemoveDefaultQueryCommand", page);
            On(page, "tap", "toolbar: RemoveDefaultQueryCommand");
            session.WaitFor("toolbar: SetDefaultQueryCommand");
        }

        [Fact]
        public void Ticket_search_lists_the_hits_and_opens_a_single_one()
        {
            var page = Search("printer", "Results for \"printer\"");
            Assert.Contains("item: 1001 - Printer on floor 1 jams", page);
            Assert.Contains("item: 1002 - ", page);

            Search("VPN", "== VPN connection drops ==");
        }

        [Fact]
        public void A_closed_ticket_is_reopened_from_its_details()
        {
            Search("office suite", "== Install the office suite on the new laptop ==");
            var page = session.WaitFor("toolbar: Reopen ticket");
            Assert.Contains("] Closed\n", page);
            Assert.DoesNotContain("toolbar: Merge ticket", page); // not offered on a closed ticket
            Assert.DoesNotContain("toolbar: New resubmission", page);

            On(page, "tap", "toolbar: Reopen ticket");
            Assert.Contains("] New\n", session.WaitFor("] New\n"));
        }

        [Fact]
        public void A_new_empty_ticket_is_saved_and_shown()
        {
            Menu("New ticket");
            session.WaitFor("-- choose: New ticket --");
            var page = session.Run("answer Empty ticket");
            page = session.WaitFor("== New ticket ==");
            On(page, "type", "entry Title:", "Monitor flickers");
            On(page, "tap", "toolbar: SaveCommand");

            page = session.WaitFor("== Monitor flickers ==");
            Assert.Matches(@"\] 100\d - Monitor flickers", page);
        }

        [Fact]
        public void A_new_ticket_from_a_template_takes_its_fields()
        {
            Menu("New ticket");
            session.WaitFor("-- choose: New ticket --");
            session.Run("answer From template");
            On(session.WaitFor("item: Password reset"), "tap", "item: Password reset");

            var page = session.WaitFor("entry Title: Password reset");
            Assert.Contains("picker Select a category: Software", page);
            On(page, "tap", "toolbar: SaveCommand");
            Assert.Contains("] Software\n", session.WaitFor("== Password reset =="));
        }

        [Fact]
        public void An_edited_ticket_is_saved_and_shown()
        {
            var page = Search("toner", "== Toner low on the floor 1 printer ==");
            page = On(page, "tap", "toolbar: EditItemCommand");
            page = session.WaitFor("entry Title: Toner low");
            On(page, "tap", "button: 1st Level Support"); // back from the picker, the pick lists are built anew
            On(session.WaitFor("item: viewer"), "tap", "item: viewer");
            page = session.WaitFor("button: viewer");
            On(page, "type", "entry Title:", "Toner empty");
            On(page, "pick", "picker Select a state:", "Waiting");
            On(page, "tap", "toolbar: SaveCommand");

            page = session.WaitFor("== Toner empty ==");
            Assert.Contains("] Waiting\n", page);
            Assert.Contains("] viewer\n", page);
        }

        [Fact]
        public void A_comment_shown_in_self_service_stays_so_and_back_leads_to_its_ticket()
        {
            var page = Search("VPN", "== VPN connection drops ==");
            On(page, "tap", "tab: Comment");
            On(session.WaitFor("item: Asked Victor"), "tap", "item: Asked Victor");
            page = session.WaitFor("== #1003 ==");
            Assert.Contains("checkbox: [ ]", page);

            On(page, "tap", "toolbar: Show in the self service");
            session.WaitFor("checkbox: [x]");
            session.WaitFor("== #1003 ==\n"); // saved: no longer busy

            // The ticket's only comment is listed again, not reopened; read anew it is still visible.
            page = session.Run("back");
            page = session.WaitFor("item: Asked Victor");
            Assert.Contains("== VPN connection drops ==", page);
            On(page, "tap", "item: Asked Victor");
            page = session.WaitFor("== #1003 ==");
            Assert.Contains("checkbox: [x]", page);

            On(page, "tap", "toolbar: Show in the self service");
            Assert.Contains("already visible", session.WaitFor("-- alert:"));
            session.Run("answer OK");
        }

        [Fact]
        public void A_ticket_is_closed_with_a_resolution()
        {
            var page = Search("jams", "== Printer on floor 1 jams ==");
            On(page, "tap", "toolbar: Close ticket");
            page = session.WaitFor("== Close ticket ==");
            On(page, "pick", "picker Select a resolution:", "Solved");
            On(page, "tap", "toolbar: SaveCommand");

            Assert.Contains("] Closed\n", session.WaitFor("] Closed\n"));
            Assert.Empty(session.Errors);

            // The back key leads on to the search again.
            session.Run("back");
            session.WaitFor("search Filter: jams");
        }
    }
}
