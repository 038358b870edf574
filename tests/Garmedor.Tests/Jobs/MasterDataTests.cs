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
    /// Master-data jobs (contacts, locations, related records) used through the host against the stand-in server.
    /// </summary>
    [Collection(AcmpServerCollection.Name)]
    public sealed class MasterDataTests : IDisposable
    {
        private readonly RemoteCertificateValidationCallback fixtureCheck = ServicePointManager.ServerCertificateValidationCallback;
        private readonly string dataFolder = Path.Combine(Path.GetTempPath(), "garmedor-host-" + Guid.NewGuid());
        private readonly HostSession session = new HostSession();

        public MasterDataTests(AcmpServerFixture fixture)
        {
            ServicePointManager.ServerCertificateValidationCallback = AcmpServerFixture.AppCheck;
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
        }

        public void Dispose()
        {
            ServicePointManager.ServerCertificateValidationCallback = fixtureCheck;
            Directory.Delete(dataFolder, true);
        }

        /// <summary>Runs a command on the first element of the page whose line holds the text.</summary>
        private string On(string page, string command, string line, string value = null)
            => session.On(page, command, line, value);

        private string OpenFromMenu(string entry, string title)
        {
            On(session.Run("tap 1"), "tap", "item: " + entry);
            return session.WaitFor($"== {title} ==");
        }

        [Fact]
        public void A_new_contact_takes_a_picked_location_is_saved_and_deleted_again()
        {
            On(OpenFromMenu("Contacts", "Contacts"), "tap", "toolbar: AddItemCommand");
            var page = session.WaitFor("entry First name:");
            On(page, "type", "entry First name:", "Paula");
            // Without a last name the form refuses the contact with the mandatory-field text.
            On(session.WaitFor("entry First name: Paula"), "tap", "toolbar: SaveCommand");
            Assert.Contains("This field is mandatory.", session.WaitFor("-- alert: Error --"));
            page = On(session.Run("answer OK"), "type", "entry Last name:", "Picked");
            On(page, "tap", "button: Choose");
            On(session.WaitFor("item: Room 101"), "tap", "item: Room 101");

            // The picked location shows in its field once back on the form.
            page = session.WaitFor("entry First name: Paula");
            Assert.Contains("button: Room 101", page);
            On(page, "tap", "toolbar: SaveCommand");

            On(session.WaitFor("item: Paula Picked"), "tap", "item: Paula Picked");
            page = session.WaitFor("== Paula Picked ==");
            Assert.Contains("link: Room 101", page);
            On(page, "tap", "toolbar: DeleteItemCommand");
            session.WaitFor("-- alert: Confirmation needed --");
            session.Run("answer Yes");
            session.WaitFor("== Contacts ==");
            // The list cache asks the server for changes at most every 5 s (CacheListService); after that the
            // contact is gone.
            System.Threading.Thread.Sleep(5000);
            OpenFromMenu("Companies", "Companies");
            Assert.DoesNotContain("Paula Picked", OpenFromMenu("Contacts", "Contacts"));
            Assert.Empty(session.Errors);
        }

        [Fact]
        public void Editing_a_contact_fills_the_form_a_location_lists_its_contact_persons_and_a_contract_is_read_only()
        {
            OpenFromMenu("Contacts", "Contacts");
            On(session.WaitFor("item: Carl Customer"), "tap", "item: Carl Customer");
            On(session.WaitFor("== Carl Customer =="), "tap", "toolbar: EditItemCommand");
            var page = session.WaitFor("entry First name: Carl");
            Assert.Contains("button: Example Services GmbH", page);
            Assert.Empty(session.Errors);

            session.Run("back");
            OpenFromMenu("Locations", "Locations");
            On(session.WaitFor("item: Room 101"), "tap", "item: Room 101");
            On(session.WaitFor("button: Contact persons (1)"), "tap", "button: Contact persons");
            Assert.Contains("item: Anna Admin | Room owner", session.WaitFor("== Contact persons =="));

            OpenFromMenu("Contracts", "Contracts");
            On(session.WaitFor("item: Printer maintenance"), "tap", "item: Printer maintenance");
            Assert.DoesNotContain("toolbar: DeleteItemCommand", session.WaitFor("Yearly printer service"));
            // A contract that the server sends without a contract type still opens.
            OpenFromMenu("Contracts", "Contracts");
            On(session.WaitFor("item: Window cleaning"), "tap", "item: Window cleaning");
            session.WaitFor("Cleaning without a contract type");
            Assert.Empty(session.Errors);
        }

        [Fact]
        public void A_contact_person_added_on_a_company_edit_form_keeps_its_responsibility()
        {
            OpenFromMenu("Companies", "Companies");
            On(session.WaitFor("item: Example Hardware Ltd"), "tap", "item: Example Hardware Ltd");
            On(session.WaitFor("== Example Hardware Ltd =="), "tap", "toolbar: EditItemCommand");
            On(session.WaitFor("entry Name: Example Hardware Ltd"), "tap", "button: Contact persons (0)");
            On(session.WaitFor("toolbar: AddItemCommand"), "tap", "toolbar: AddItemCommand");
            On(session.WaitFor("item: Anna Admin |"), "tap", "item: Anna Admin");
            On(session.WaitFor("toolbar: SaveCommand"), "tap", "item: Anna Admin");
            On(session.WaitFor("entry Responsibility:"), "type", "entry Responsibility:", "Purchasing");
            On(session.WaitFor("entry Responsibility: Purchasing"), "tap", "button: Save");
            On(session.WaitFor("toolbar: AddItemCommand"), "tap", "toolbar: SaveCommand");
            On(session.WaitFor("entry Name: Example Hardware Ltd"), "tap", "toolbar: SaveCommand");

            // Reopened, the company shows the contact person the server kept.
            session.WaitFor("toolbar: EditItemCommand");
            On(OpenFromMenu("Companies", "Companies"), "tap", "item: Example Hardware Ltd");
            On(session.WaitFor("button: Contact persons (1)"), "tap", "button: Contact persons");
            Assert.Contains("item: Anna Admin | Purchasing", session.WaitFor("== Contact persons =="));
            Assert.Empty(session.Errors);
        }

        [Fact]
        public void A_document_of_an_asset_downloads_takes_a_new_file_and_offers_no_delete()
        {
            OpenFromMenu("Contacts", "Contacts");
            On(session.WaitFor("item: Anna Admin"), "tap", "item: Anna Admin");
            On(session.WaitFor("tab: Assets"), "tap", "tab: Assets");
            On(session.WaitFor("item: PC-001"), "tap", "item: PC-001");
            On(session.WaitFor("tab: More"), "tap", "tab: More");
            On(session.WaitFor("item: Documents"), "tap", "item: Documents");
            On(session.WaitFor("item: Invoice PC-001"), "tap", "item: Invoice PC-001");

            var page = session.WaitFor("button: Download");
            Assert.DoesNotContain("toolbar: DeleteItemCommand", page);
            On(page, "tap", "button: Download");
            page = session.WaitFor("button: Replace file");

            // The same file again, so the server's document stays as seeded for other tests.
            var ask = global::Xamarin.Essentials.StandIn.AskFilePath;
            global::Xamarin.Essentials.StandIn.AskFilePath = _ => System.Threading.Tasks.Task.FromResult(Path.Combine(AppContext.BaseDirectory, "Data", "Documents", "invoice-pc-001.txt"));
            try
            {
                On(page, "tap", "button: Replace file");
                Assert.DoesNotContain("-- alert:", session.Render());
            }
            finally
            {
                global::Xamarin.Essentials.StandIn.AskFilePath = ask;
            }
            Assert.Empty(session.Errors);
        }
    }
}
