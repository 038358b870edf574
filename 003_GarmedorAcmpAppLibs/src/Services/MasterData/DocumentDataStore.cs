/*
 * Loads a single document through the ACMP service with a V1 request, then swaps the document's
 * raw type id for the matching document type taken from the loaded master data settings.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Garmedor.Acmp.App.Interfaces;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.PublicApi.Messages;
using Garmedor.Logging;

namespace Garmedor.Acmp.App.Libs.Services.MasterData {
    public class DocumentDataStore : IDataStore,
        IItemDataStore<Document>,
        ISaveableDataStore<Document> {
        private readonly IAcmpService acmpService;
        private readonly ILogger logger;
        private readonly IMasterDataSettingsService masterDataSettingsService;

        public DocumentDataStore(IAcmpService acmpService, ILogger logger, IMasterDataSettingsService masterDataSettingsService) {
            this.acmpService = acmpService;
            this.logger = logger;
            this.masterDataSettingsService = masterDataSettingsService;
        }

        public async Task<(ErrorCode, Document item)> GetItem(Guid id) {
            var request = new TGetDocumentRequest_V1 { DocumentId = id };

            // The callback converts the response: on success it returns ErrorCode.Ok with the cast
            // document, otherwise ErrorCode.Unspecified with a null document, whatever code the
            // response carried.
            return await acmpService.GetItemAsync<TGetDocumentResponse_V1, Document>(request, id, logger, async (guid, response) => {
                if (response.AcmpErrorCode.IsSuccessful) {
                    var result = (Document)response.Document;

                    // The type is looked up only when the response carries a type id; with none,
                    // the document keeps the type produced by the cast.
                    if (!response.Document.DocumentType.IsNull) {
                        // If the settings are not loaded, the lookup is skipped and only an error
                        // is logged; the document is still returned with ErrorCode.Ok.
                        if (masterDataSettingsService.IsLoaded) {
                            // The type stays empty if the settings list no type with this id.
                            result.DocumentType = masterDataSettingsService.MasterDataSettings.DocumentTypes.FirstOrDefault(dt => dt.Id == response.Document.DocumentType);
                        } else {
                            logger.LogError("MasterDataSettingsService could not get any MasterDataSettings");
                        }
                    }

                    return await Task.FromResult((ErrorCode.Ok, result)).ConfigureAwait(false);
                } else {
                    return await Task.FromResult((ErrorCode.Unspecified, (Document)null)).ConfigureAwait(false);
                }
            }).ConfigureAwait(false);
        }

        public Task<ErrorCode> SaveItems(params Document[] item) {
            return Task.FromResult(ErrorCode.Unspecified);
        }
    }
}
