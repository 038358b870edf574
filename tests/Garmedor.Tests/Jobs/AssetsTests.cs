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
    /// The asset jobs (list, details and its More tabs, new/edit, multi-edit, lend and return, types and
    /// collections) run by the host against the stand-in server; the app is signed in once for all of them.
    /// </summary>
    [Collection(AcmpServerCollection.Name)]
    public sealed class AssetsTests : IDisposable
    {
        private static readonly string dataFolder = Path.Combine(Path.GetTempPath(), "garmedor-assets-" + Guid.NewGuid());
        private static HostSession session;
        private readonly RemoteCertificateValidationCallback fixtureCheck = ServicePointManager.ServerCertificateValidationCallback;

        public AssetsTests(AcmpServerFixture fixture)
        {
            ServicePointManager.ServerCertificateValidationCallback = AcmpServerFixture.AppCheck;
            if (session == null)
            {
                session = new HostSession();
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
                AppDomain.CurrentDomain.ProcessExit += (sender, e) => Directory.Delete(dataFolder, true);
            }
        }

        public void Dispose() => ServicePointManager.ServerCertificateValidationCallback = fixtureCheck;

        /// <summary>Runs a command on the first element of the page whose line holds the text.</summary>
        private static string On(string page, string command, string line, string value = null)
            => session.On(page, command, line, value);

        /// <summary>Runs a command on the element shown right after the label.</summary>
        private static string After(string page, string label, string command, string value = null)
        {
            var lines = (page.Contains("] " + label + "\n") ? page : session.WaitFor("] " + label + "\n")).Split('\n');
            return Run(page, command, lines[Array.FindIndex(lines, l => l.EndsWith("] " + label)) + 1], value);
        }

        private static string Run(string page, string command, string line, string value)
        {
            var number = Regex.Match(line, @"^\[(\d+)\]").Groups[1].Value;
            return session.Run($"{command} {number}{(value == null ? "" : " " + value)}");
        }

        private static string Menu(string item, string title)
        {
            On(On(session.Render(), "tap", "menu (opens it)"), "tap", "item: " + item);
            return session.WaitFor($"== {title} ==");
        }

        /// <summary>Searches the asset list; a single hit opens its details.</summary>
        private static string Search(string text, string shown)
        {
            On(Menu("Assets", "Assets"), "type", "search Search:", text);
            return session.WaitFor(shown);
        }

        private static string More(string asset, string tab, string shown)
        {
            On(On(Search(asset, $"== {asset} =="), "tap", "tab: More"), "tap", "item: " + tab);
            return session.WaitFor(shown);
        }

        [Fact]
        public void Asset_list_is_searched_and_sorted_by_the_chosen_method()
        {
            var page = On(Search("-", "INV-00004"), "tap", "button: sort_");
            page = On(On(session.WaitFor("tap: Name"), "tap", "tap: Name"), "tap", "button: Invert sorting");
            On(page, "tap", "button: OK");

            page = session.WaitFor("Sorted by Name, descending");
            Assert.True(page.IndexOf("Printer Floor 1") < page.IndexOf("PC-001") && page.IndexOf("PC-001") < page.IndexOf("Monitor 24"), page);
        }

        [Fact]
        public void Scanned_inventory_number_opens_the_asset_with_its_type_and_custom_fields()
        {
            On(Menu("Assets", "Assets"), "tap", "toolbar: ScanCommand");
            session.WaitFor("camera: scanning");
            var page = session.Run("scan INV-00001");
            page = session.WaitFor("== PC-001 ==");
            Assert.Matches(@"\] Asset type\n\[\d+\] Computer\n", page);

            Assert.Matches(@"\] Asset tag colour\n\[\d+\] blue\n", On(page, "tap", "tab: Custom fields"));
        }

        [Fact]
        public void New_asset_of_a_type_takes_the_collection_s_location_is_edited_and_deleted()
        {
            On(Menu("Asset types", "Asset types"), "tap", "item: Computer");
            On(session.WaitFor("Show custom fields"), "tap", "toolbar: SaveCommand");
            var page = session.WaitFor("== New asset ==");
            On(page, "type", "entry Name:", "NB-900");
            After(session.Render(), "Asset collection", "tap");
            On(session.WaitFor("== Select an asset collection =="), "tap", "item: Workplace 101");
            page = session.WaitFor("button: Workplace 101");
            Assert.Matches(@"\] Location\n\[\d+\] button: Room 101\n", page);
            On(On(page, "tap", "tab: Custom fields"), "type", "entry Asset tag colour", "green");
            On(session.Render(), "tap", "toolbar: SaveCommand");

            page = session.WaitFor("== NB-900 ==");
            Assert.Matches(@"\] State\n\[\d+\] In use\n", page);
            Assert.Matches(@"\] Location ❷\n\[\d+\] link: Room 101\n", page);
            On(page, "tap", "toolbar: EditItemCommand");
            On(session.WaitFor("entry Name: NB-900"), "type", "entry Model:", "Slim 14");
            On(session.Render(), "tap", "toolbar: SaveCommand");
            page = session.WaitFor("Slim 14");
            Assert.Contains("== NB-900 ==", page);

            On(page, "tap", "toolbar: DeleteItemCommand");
            session.WaitFor("Do you really want to delete NB-900?");
            session.Run("answer Yes");
            Assert.Contains("No assets found.", Search("NB-900", "No assets found."));
        }

        [Fact]
        public void Multi_edit_writes_the_ticked_field_to_every_selected_asset()
        {
            var page = On(Search("-", "INV-00004"), "tap", "toolbar: InitiateSelectCommand");
            On(On(page, "tap", "item: PC-001"), "tap", "item: Laptop Pool 1");
            On(session.WaitFor("== 2 selected =="), "tap", "toolbar: MultiEditCommand");
            // The custom fields of the type both assets share show once the assets have loaded.
            On(session.WaitFor("toolbar: MultiSaveCommand"), "tap", "tab: Custom fields");
            page = On(On(session.WaitFor("Asset tag colour"), "tap", "tab: General"), "type", "text field Description:", "Workplace equipment");
            var lines = page.Split('\n');
            Run(page, "tap", lines[Array.FindIndex(lines, l => l.EndsWith("] Description")) - 1], null);
            On(session.Render(), "tap", "toolbar: MultiSaveCommand");
            session.WaitFor("== Assets ==");

            Assert.Contains("== PC-001 ==", Search("PC-001", "Workplace equipment"));
            Assert.Contains("== Laptop Pool 1 ==", Search("Laptop Pool 1", "Workplace equipment"));
        }

        [Fact]
        public void Selected_asset_is_lent_to_a_contact_and_returned()
        {
            var page = On(Search("-", "INV-00004"), "tap", "toolbar: InitiateSelectCommand");
            On(On(page, "tap", "item: Printer Floor 1"), "tap", "toolbar: Lend assets");
            On(session.WaitFor("Please choose a contact."), "tap", "toolbar: SaveCommand");
            session.WaitFor("Mandatory fields missing");
            After(session.Run("answer OK"), "Lend to", "tap");
            On(session.WaitFor("== Select a contact =="), "tap", "item: Carl Customer");
            On(session.WaitFor("button: Carl Customer"), "tap", "toolbar: SaveCommand");
            Assert.Contains("Printer Floor 1 | Printer | INV-00003 | Lent", session.WaitFor("INV-00003 | Lent"));

            page = On(Search("Printer Floor 1", "== Printer Floor 1 =="), "tap", "toolbar: Return asset");
            On(session.WaitFor("== Return"), "tap", "toolbar: SaveCommand");
            page = Search("Printer", "INV-00003");
            Assert.DoesNotContain("Lent", page);
        }

        [Fact]
        public void Lending_a_single_asset_that_is_lent_already_is_refused()
        {
            var page = On(Search("-", "INV-00004"), "tap", "toolbar: InitiateSelectCommand");
            On(On(page, "tap", "item: Laptop Pool 1"), "tap", "toolbar: Lend assets");
            Assert.Contains("The asset is already lent and cannot be lent again.", session.WaitFor("-- alert: Asset already lent --"));
            session.Run("answer OK");
        }

        [Fact]
        public void Asset_documents_open_the_document()
        {
            var page = More("PC-001", "Documents", "Invoice PC-001");
            On(page, "tap", "item: Invoice PC-001");
            Assert.Contains("invoice-pc-001.txt", session.WaitFor("== Invoice PC-001 =="));
        }

        [Fact]
        public void Asset_tickets_list_the_tickets_linked_to_the_asset()
        {
            var page = More("Printer Floor 1", "Tickets", "1001 - Printer on floor 1 jams");
            Assert.Contains("1002 - Toner low on the floor 1 printer", page);
        }

        [Fact]
        public void Linked_assets_are_grouped_by_link_kind_without_an_error()
        {
            var page = More("PC-001", "Linked assets", "Monitor 24");
            Assert.Contains("-- Has installed --", page);
            Assert.DoesNotContain("alert", session.Render());
        }

        [Fact]
        public void Asset_type_shows_its_custom_fields_and_assets()
        {
            On(Menu("Asset types", "Asset types"), "tap", "item: Computer");
            var page = On(session.WaitFor("Show custom fields (1)"), "tap", "tab: Assets");
            Assert.Contains("Laptop Pool 1", session.WaitFor("PC-001"));

            On(On(page, "tap", "tab: General"), "tap", "button: Show custom fields");
            Assert.Contains("Asset tag colour", session.WaitFor("== Custom fields =="));
        }

        [Fact]
        public void Asset_collection_is_lent_and_returned_as_a_whole()
        {
            On(Menu("Asset collections", "Asset collections"), "tap", "item: Workplace 101");
            On(session.WaitFor("== Workplace 101 =="), "tap", "toolbar: Lend collection");
            After(session.WaitFor("Please choose a contact."), "Lend to", "tap");
            On(session.WaitFor("== Select a contact =="), "tap", "item: Carl Customer");
            On(session.WaitFor("button: Carl Customer"), "tap", "toolbar: SaveCommand");

            On(session.WaitFor("toolbar: Return collection"), "tap", "toolbar: Return collection");
            On(session.WaitFor("== Return collection =="), "tap", "toolbar: SaveCommand");
            Assert.Contains("== Workplace 101 ==", session.WaitFor("toolbar: Lend collection"));
        }
    }
}
