using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Garmedor.Acmp.App;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Implementations.Settings;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Models;
using Garmedor.Acmp.App.Libs.Models.Search;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Libs.Services.Assets;
using Garmedor.Acmp.App.Libs.Services.MasterData;
using Garmedor.Acmp.App.Libs.Services.PublicApiSchema;
using Garmedor.Acmp.App.Libs.Services.PublicApiSchema.SchemaElements;
using Garmedor.Acmp.App.Libs.Services.PublicApiSchema.Schemas;
using Garmedor.Acmp.App.ViewModels.Settings;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.Data.Constants;
using Garmedor.Logging;
using Garmedor.Sis.Sics.Icql;
using Garmedor.Tests.Sics;
using Garmedor.Xamarin.Essentials.DeviceServices;
using Xunit;

namespace Garmedor.Tests.AppLibs
{
    /// <summary>
    /// 003's services built as CompositionRoot joins them, against the stand-in server.
    /// </summary>
    [Collection(AcmpServerCollection.Name)]
    public class PublicApiTests : IDisposable
    {
        private static readonly Guid Printer = new Guid("{B1000000-0000-4000-8000-000000000003}");
        private readonly AcmpServerFixture fixture;
        private readonly AcmpService acmpService;
        private readonly CommandVersionService commandVersionService;
        private readonly RightsProvider rightsProvider;
        private readonly AcmpSettingsProvider acmpSettingsProvider;
        private readonly AcmpSchemaService acmpSchemaService;
        private readonly DataStoreProvider dataStoreProvider;

        public PublicApiTests(AcmpServerFixture fixture)
        {
            this.fixture = fixture;
            global::Xamarin.Essentials.StandIn.DataFolder = Path.Combine(Path.GetTempPath(), "garmedor-tests", Guid.NewGuid().ToString());
            var preferences = new PreferencesService();
            var secureStorage = new SecureStorageService();
            var connectionSettings = new ConnectionSettings(preferences, secureStorage) { CertificateFolder = global::Xamarin.Essentials.StandIn.DataFolder };
            var appSettings = new AppSettings(preferences, secureStorage, new LoggingSettings(preferences), new InterfaceSettings(preferences), connectionSettings);
            ILogger logger = NullLogger.Instance;
            LoginCachingService loginCachingService = null;
            acmpService = new AcmpService(logger, connectionSettings, new TrustCertificatePredicate(certificate => true), new UnauthentificatedAction(() => { }),
                new SicsClientFactory(logger), new GetCachingService(() => loginCachingService), appSettings.LoggingSettings);
            loginCachingService = new LoginCachingService(logger, acmpService, new CachingSettingsService(appSettings), new GetCommandVersionService(() => commandVersionService));
            commandVersionService = new CommandVersionService(logger, acmpService, appSettings, loginCachingService);
            new MasterDataSettingsService(loginCachingService, logger, acmpService, commandVersionService);
            rightsProvider = new RightsProvider(acmpService, logger);
            acmpSettingsProvider = new AcmpSettingsProvider(logger, acmpService);
            acmpSchemaService = new AcmpSchemaService(logger, acmpService, null, commandVersionService);

            dataStoreProvider = new DataStoreProvider(logger);
            var cacheFactory = new DataStoreCacheFactory(acmpService, logger, commandVersionService, new CacheListService(acmpService), new AcmpItemKindsService());
            dataStoreProvider.Register<AssetInfo>(new AssetDataStore(acmpService, logger, dataStoreProvider, commandVersionService), 0);
            dataStoreProvider.Register<AssetTypeInfo>(new AssetTypeDataStore(cacheFactory), 0);
            dataStoreProvider.RegisterSearchHandler<AssetInfo, AssetSearchCriteria>(() => new AssetSearchHandler(logger, acmpService, dataStoreProvider));
        }

        public void Dispose() => acmpService.CloseAsync().Wait();

        private Task<AppErrorCode> LogIn(string user) => acmpService.LogInAsync(new AcmpLoginContext("127.0.0.1", fixture.Server.Port, user, "ACMP", user, null));

        private async Task<AssetInfo[]> Search(AssetSearchCriteria criteria)
        {
            var (result, assets) = await dataStoreProvider.GetSearchHandler<AssetInfo, AssetSearchCriteria>().Search(criteria);
            Assert.True(result.IsSuccessful);
            return assets.ToArray();
        }

        [Fact]
        public async Task PasswordLoginRunsTheLoginSequence()
        {
            Assert.Equal(AppErrorCode.AppOk, await LogIn("admin"));

            Assert.True(commandVersionService.ContainsMandatoryCommands());
            Assert.True(commandVersionService.ContainsCommands());
            Assert.True(acmpService.SicsSupportsFiletransfer() && acmpService.AcmpSupportsFiletransfer());
            Assert.True((await rightsProvider.LoadAsync()).IsSuccessful);
            Assert.True(((IVisibilityGuard)rightsProvider).Check(ActionDirectoryIds.HardwareAssets));
            Assert.True((await acmpSettingsProvider.LoadAsync()).IsSuccessful);
            Assert.Equal("EUR", acmpSettingsProvider.CurrencyCode);
            Assert.True((await acmpSchemaService.LoadAsync()).IsSuccessful);
            var name = acmpSchemaService.GetSchema<SaveAssetsSchema>(SaveAssetsSchema.CommandName).GetApiSchemaElement<string>("Name").GetValidationPredicate();
            Assert.Equal(SchemaErrorCode.Mandatory, name(""));
            Assert.Equal(SchemaErrorCode.Ok, name("PC-002"));
        }

        [Fact]
        public void RequiredStringOfANamedTypeIsMandatory()
        {
            var schemas = new System.Xml.Schema.XmlSchemaSet();
            schemas.Add(null, System.Xml.XmlReader.Create(new StringReader(
                "<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema'><xs:element name='Item'><xs:complexType><xs:sequence>"
                + "<xs:element name='Name' type='xs:string'/><xs:element name='Note' type='xs:string' minOccurs='0'/></xs:sequence></xs:complexType></xs:element></xs:schema>")));
            schemas.Compile();
            var item = (System.Xml.Schema.XmlSchemaElement)schemas.GlobalElements.Values.Cast<object>().Single();
            var fields = ((System.Xml.Schema.XmlSchemaSequence)((System.Xml.Schema.XmlSchemaComplexType)item.ElementSchemaType).Particle).Items.Cast<System.Xml.Schema.XmlSchemaElement>().ToArray();

            Assert.Equal(SchemaErrorCode.Mandatory, new ApiSchemaString(fields[0]).GetValidationPredicate()(""));
            Assert.Equal(SchemaErrorCode.Ok, new ApiSchemaString(fields[0]).GetValidationPredicate()("PC-002"));
            Assert.Equal(SchemaErrorCode.Ok, new ApiSchemaString(fields[1]).GetValidationPredicate()(""));
        }

        [Fact]
        public void DocumentWithoutDatesSizeOrListsConverts()
        {
            Document document = new Garmedor.Acmp.PublicApi.Data.TDocument_V1 { Id = Guid.NewGuid(), Name = "New", DocumentSource = Garmedor.Acmp.PublicApi.Data.TDocumentSource_V1.FileRepository };

            Assert.Equal(0, document.Size);
            Assert.Empty(document.CategoryTags);
            Assert.Empty(document.DocumentLinks);
        }

        [Fact]
        public async Task SavedAssetIsInTheNextListRead()
        {
            await LogIn("admin");
            var name = "Scanner " + Guid.NewGuid().ToString("N");
            var asset = new Asset { Name = name, AssetTypeId = Printer, AssetLinks = new(), DocumentLinks = new(), SingleFieldValues = Array.Empty<CustomFieldValue>() };

            Assert.True((await dataStoreProvider.GetDataStore<AssetInfo, ISaveableDataStore<Asset>>().SaveItems(asset)).IsSuccessful);

            var saved = Assert.Single(await Search(new AssetSearchCriteria { FilterText = name }));
            Assert.Equal(Printer, saved.AssetTypeId);
        }

        [Fact]
        public async Task SearchFiltersByAssetType()
        {
            await LogIn("admin");

            var assets = await Search(new AssetSearchCriteria { AssetTypeId = Printer });

            Assert.Contains(assets, a => a.Name == "Printer Floor 1");
            Assert.All(assets, a => Assert.Equal(Printer, a.AssetTypeId));
        }

        [Fact]
        public async Task AssetOfATypeMissingFromTheTypeListIsLeftOutOfTheSearch()
        {
            await LogIn("admin");
            var name = "Hidden " + Guid.NewGuid().ToString("N");
            var asset = new Asset { Id = Guid.NewGuid(), Name = name, AssetTypeId = Guid.NewGuid(), AssetLinks = new(), DocumentLinks = new(), SingleFieldValues = Array.Empty<CustomFieldValue>() };
            Assert.True((await dataStoreProvider.GetDataStore<AssetInfo, ISaveableDataStore<Asset>>().SaveItems(asset)).IsSuccessful);
            try
            {
                Assert.Empty(await Search(new AssetSearchCriteria { FilterText = name }));
            }
            finally
            {
                await dataStoreProvider.GetDataStore<AssetInfo, IDeleteableDataStore<AssetInfo>>().DeleteItems(new AssetInfo { Id = asset.Id });
            }
        }

        [Fact]
        public async Task SaveWithoutRightIsNotAuthorized()
        {
            Assert.Equal(AppErrorCode.AppOk, await LogIn("viewer"));
            var asset = new Asset { Name = "Not allowed", AssetTypeId = Printer, AssetLinks = new(), DocumentLinks = new(), SingleFieldValues = Array.Empty<CustomFieldValue>() };

            await Assert.ThrowsAsync<NotAuthorizedException>(() => dataStoreProvider.GetDataStore<AssetInfo, ISaveableDataStore<Asset>>().SaveItems(asset));
            Assert.Empty(await Search(new AssetSearchCriteria { FilterText = "Not allowed" }));
        }

        [Fact]
        public async Task DocumentFileIsReadAndReplacedOverHttps()
        {
            await LogIn("admin");
            var invoice = new Guid("{A7000000-0000-4000-8000-000000000001}");
            var read = new MemoryStream();

            Assert.True(await acmpService.DownloadDocumentAsync(NullLogger.Instance, invoice, read));
            Assert.StartsWith("Invoice PC-001", Encoding.UTF8.GetString(read.ToArray()));
            Assert.True(await acmpService.UploadDocumentAsync(NullLogger.Instance, invoice, new MemoryStream(read.ToArray().Concat(Encoding.UTF8.GetBytes("Signed.\n")).ToArray())));
            read.SetLength(0);
            Assert.True(await acmpService.DownloadDocumentAsync(NullLogger.Instance, invoice, read));
            Assert.EndsWith("Signed.\n", Encoding.UTF8.GetString(read.ToArray()));
        }

        [Fact]
        public async Task UnknownAssetIsNotFound()
        {
            await LogIn("admin");

            var (result, asset) = await dataStoreProvider.GetDataStore<AssetInfo, IItemDataStore<Asset>>().GetItem(Guid.NewGuid());

            Assert.Equal((int)AcmpResultCode.ErrorElementNotFound, (int)result);
            Assert.True(result != null);
            Assert.Null(asset);
        }
    }
}
