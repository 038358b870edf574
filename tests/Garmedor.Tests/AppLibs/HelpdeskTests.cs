using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Garmedor.Acmp.App;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Implementations.Settings;
using Garmedor.Acmp.App.Libs.Models;
using Garmedor.Acmp.App.Libs.Models.Search;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Libs.Services.TicketManagement;
using Garmedor.Acmp.App.ViewModels.Settings;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Acmp.PublicApi.Messages;
using Garmedor.Logging;
using Garmedor.Tests.Sics;
using Garmedor.Xamarin.Essentials.DeviceServices;
using Xunit;

namespace Garmedor.Tests.AppLibs
{
    /// <summary>
    /// 003's helpdesk stores and search handlers against the stand-in server's seeded tickets.
    /// </summary>
    [Collection(AcmpServerCollection.Name)]
    public class HelpdeskTests
    {
        private static readonly Guid PrinterTicket = new Guid("{C1000000-0000-4000-8000-000000000001}");
        private static readonly Guid VpnTicket = new Guid("{C1000000-0000-4000-8000-000000000003}");
        private static readonly Guid StateNew = new Guid("{C2000000-0000-4000-8000-000000000001}");
        private readonly ILogger logger = NullLogger.Instance;
        private readonly AcmpServerFixture fixture;
        private readonly AcmpService acmpService;
        private readonly HelpdeskSettings helpdeskSettings;

        public HelpdeskTests(AcmpServerFixture fixture)
        {
            this.fixture = fixture;
            global::Xamarin.Essentials.StandIn.DataFolder = Path.Combine(Path.GetTempPath(), "garmedor-tests", Guid.NewGuid().ToString());
            var preferences = new PreferencesService();
            var secureStorage = new SecureStorageService();
            // No certificate folder: the stand-in's CA is not saved, so every TLS connection (also the
            // file transfer's) asks the trust predicate, as when the user accepts the certificate.
            var connectionSettings = new ConnectionSettings(preferences, secureStorage);
            var appSettings = new AppSettings(preferences, secureStorage, new LoggingSettings(preferences), new InterfaceSettings(preferences), connectionSettings);
            LoginCachingService loginCachingService = null;
            CommandVersionService commandVersionService = null;
            acmpService = new AcmpService(logger, connectionSettings, new TrustCertificatePredicate(certificate => true), new UnauthentificatedAction(() => { }),
                new SicsClientFactory(logger), new GetCachingService(() => loginCachingService), appSettings.LoggingSettings);
            loginCachingService = new LoginCachingService(logger, acmpService, new CachingSettingsService(appSettings), new GetCommandVersionService(() => commandVersionService));
            commandVersionService = new CommandVersionService(logger, acmpService, appSettings, loginCachingService);
            helpdeskSettings = new HelpdeskSettings(logger, acmpService);
        }

        private async Task LogIn()
        {
            Assert.Equal(AppErrorCode.AppOk, await acmpService.LogInAsync(new AcmpLoginContext("127.0.0.1", fixture.Server.Port, "admin", "ACMP", "admin", null)));
        }

        [Fact]
        public async Task SavedCommentIsInTheTicketsCommentList()
        {
            await LogIn();
            var store = new HdTicketCommentDataStore(logger, acmpService);
            var text = "Roller fitted " + Guid.NewGuid();

            Assert.True((await store.SaveItems(new TicketComment { TicketID = PrinterTicket, CommentText = $"<p>{text}</p>" })).IsSuccessful);

            var (result, comments) = await new TicketCommentSearchHandler(acmpService, logger).Search(new TicketCommentSearchCriteria { TicketId = PrinterTicket });
            Assert.True(result.IsSuccessful);
            var saved = Assert.Single(comments, c => c.PreviewText == text);
            var (_, comment) = await store.GetItem(saved.Id);
            Assert.Equal("Anna Admin", comment.Creator.FullName);
        }

        [Fact]
        public async Task TicketSearchFiltersByStateAndText()
        {
            await LogIn();

            var (result, tickets) = await new TicketSearchHandler(logger, acmpService, helpdeskSettings).Search(new TicketSearchCriteria { StateId = StateNew, FilterText = "printer" });

            Assert.True(result.IsSuccessful);
            Assert.Contains(tickets, t => t.IntTicketId == 1002);
            Assert.All(tickets, t => Assert.Equal(StateNew, t.State.Id));
            Assert.DoesNotContain(tickets, t => t.Id == PrinterTicket);
        }

        [Fact]
        public async Task SavedTicketIsReadBackWithItsSettings()
        {
            await LogIn();
            var store = new HdTicketDataStore(acmpService, logger, helpdeskSettings, new TicketAttachmentSearchHandler(acmpService, logger));
            var (_, ticket) = await store.GetItem(VpnTicket);
            ticket.Name = "VPN connection drops at night";
            ticket.State = helpdeskSettings.States.Single(s => s.Id == StateNew);

            Assert.True((await store.SaveItems(ticket)).IsSuccessful);

            var (result, saved) = await store.GetItem(VpnTicket);
            Assert.True(result.IsSuccessful);
            Assert.Equal(("VPN connection drops at night", 1003, StateNew), (saved.Name, saved.IntTicketId, saved.State.Id));
            Assert.Equal(ticket.Category.Id, saved.Category.Id);
        }

        [Fact]
        public async Task UploadedAttachmentIsListedAndDownloaded()
        {
            await LogIn();
            var content = Encoding.UTF8.GetBytes("screenshot of the error");
            var attachment = new TicketAttachment { DocumentId = Guid.NewGuid(), ItemId = PrinterTicket, ItemKind = LinkItemKind.HdTicket, FileName = "error.txt", Name = "error.txt" };
            var saved = await acmpService.PublishAsync<TSaveTicketAttachmentsResponse_V1>(new TSaveTicketAttachmentsRequest_V1 { TicketID = PrinterTicket, Attachments = new() { attachment } });
            Assert.True(saved.Response.AcmpErrorCode.IsSuccessful);

            Assert.True(await acmpService.UploadAttachmentAsync(logger, attachment.DocumentId, new MemoryStream(content)));

            var (_, attachments) = await new TicketAttachmentSearchHandler(acmpService, logger).Search(new TicketAttachmentSearchCriteria { TicketId = PrinterTicket });
            Assert.Equal(content.Length, Assert.Single(attachments, a => a.DocumentId == attachment.DocumentId).FileSize);
            var downloaded = new MemoryStream();
            Assert.True(await acmpService.DownloadAttachmentAsync(logger, attachment.DocumentId, downloaded));
            Assert.Equal(content, downloaded.ToArray());
        }
    }
}
