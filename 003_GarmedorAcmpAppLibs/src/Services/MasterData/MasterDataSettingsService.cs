/*
 * Loads the master-data settings from the server and exposes the last loaded result. The
 * constructor registers Load with the login caching service for password and token logins, along
 * with an async and a sync callback that each store the settings and set IsLoaded. Load itself
 * only clears IsLoaded; within this code only those callbacks set it back to true. When the server
 * lacks the GetMasterDataSettings command, Load reports success with null settings.
 */
using Garmedor.Acmp.App.Interfaces;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Models.LoginCache;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.PublicApi.Messages;
using Garmedor.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Garmedor.Acmp.App.Libs.Services.MasterData
{
    public class MasterDataSettingsService : IMasterDataSettingsService
    {
        private readonly ILogger logger;
        private readonly IAcmpService acmpService;
        private readonly ICommandVersionService commandVersionService;

        public MasterDataSettings MasterDataSettings { get; private set; }

        public bool IsLoaded { get; private set; } = false;

        public MasterDataSettingsService(ILoginCachingService loginCachingService, ILogger logger, IAcmpService acmpService, ICommandVersionService commandVersionService)
        {
            this.logger = logger;
            this.acmpService = acmpService;
            this.commandVersionService = commandVersionService;

            // Arguments in order: the class name, the loader, an async and a sync callback storing
            // the result, the accepted login types, the data-version key and uint.MaxValue.
            loginCachingService.Register(GetType().Name, Load,
                async masterDataSettings =>
                {
                    this.MasterDataSettings = masterDataSettings;
                    IsLoaded = true;
                    await Task.CompletedTask.ConfigureAwait(false);
                },
                masterDataSettings =>
                {
                    this.MasterDataSettings = masterDataSettings;
                    IsLoaded = true;
                },
                LoginType.Password | LoginType.Token,
                MasterDataSettings.DataVersionKey,
                uint.MaxValue);
        }

        public async Task<(ErrorCode errorCode, MasterDataSettings masterDataSettings)> Load(CancellationToken cancellationToken = default)
        {
            using (logger.TrackMethod())
            {
                // Cleared at the start so IsLoaded stays false while a load is under way and after
                // a load that fails.
                IsLoaded = false;
                logger.LogInformation("MasterDataSettings not up to date. Getting settings from server.");

                // Absence of the command counts as success with null settings, so callers must
                // handle a null result even when the error code is Ok.
                if (!commandVersionService.ContainsCommands((AcmpCommands.GetMasterDataSettings, 1)))
                {
                    logger.LogWarning("GetMasterDataSettings not available. Returning empty result.");
                    return (ErrorCode.Ok, null);
                }

                var response = await acmpService.PublishAsync<TGetMasterDataSettingsResponse_V1>(new TGetMasterDataSettingsRequest_V1(), cancellationToken).ConfigureAwait(false);
                // A valid response contributes its server-side ACMP error code; otherwise the
                // app-level code explains why no valid response arrived.
                ErrorCode ec = response.IsValidResponse ? response.Response.AcmpErrorCode : response.AppErrorCode;
                if (ec.IsSuccessful)
                {
                    // Each server list is copied into a new List, converting element by element
                    // with explicit casts.
                    var mds = new MasterDataSettings()
                    {
                        ContactCustomFieldIdsOrdered = new List<Guid>(response.Response.MasterDataSettings.ContactCustomFieldIdsOrdered.Select(x => (Guid)x)),
                        ContractTypes = new List<ContractType>(response.Response.MasterDataSettings.ContractTypes.Select(x => (ContractType)x)),
                        DocumentTypes = new List<DocumentType>(response.Response.MasterDataSettings.DocumentTypes.Select(x => (DocumentType)x)),
                        MaxDocumentSize = response.Response.MasterDataSettings.MaxDocumentSize.Value
                    };

                    return (ec, mds);
                }
                // On any failing code no settings are returned, only the code.
                return (ec, null);
            }
        }
    }
}
