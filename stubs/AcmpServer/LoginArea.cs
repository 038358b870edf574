// Stands in for the management server's answers to the app's login sequence: command versions, rights, settings, schemas, data versions.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Acmp.PublicApi.Messages;

namespace AcmpServer
{
    /// <summary>
    /// Seeded from Data/Login.xml; the command schemas are Data/Schemas/&lt;CommandName&gt;.xsd.
    /// </summary>
    public class LoginArea : IArea
    {
        /// <summary>
        /// The data-version key of the master-data settings (003 MasterDataSettings).
        /// </summary>
        private static readonly Guid MasterDataSettingsKey = new Guid("{35889059-A080-46C3-9EF2-291003102AEB}");

        public class Seed
        {
            public List<TCommandVersion_V1> CommandVersions { get; set; }
            public TGetAcmpAppSettingsResponse_V1 AppSettings { get; set; }
            public TGetACMPServerInfoResponse_V1 ServerInfo { get; set; }
            public TMasterDataSettings_V1 MasterDataSettings { get; set; }
            public List<TCustomField_V1> CustomFields { get; set; }
        }

        public void Register(PublicApi api)
        {
            var data = api.Store.Load<Seed>("Login");
            var store = api.Store;
            // Only the commands asked for (all when none are named).
            api.Handle<TGetCommandVersionsRequest_V1>((request, session) => new TGetCommandVersionsResponse_V1
            {
                CommandVersions = data.CommandVersions.Where(c => request.Commands == null || request.Commands.Count == 0 || request.Commands.Contains(c.CommandName)).ToList()
            });
            api.Handle<TGetOwnUserRightsRequest_V1>((request, session) =>
            {
                var rights = store.RightsOf(session);
                return new TGetOwnUserRightsResponse_V1 { AcmpRights = rights.AcmpRights, VisibleActionIds = rights.VisibleActionIds };
            });
            api.Handle<TGetDataVersionsRequest_V1>((request, session) => new TGetDataVersionsResponse_V1
            {
                DataVersions = (request.Keys ?? new List<AcmpGuid>()).Select(key => new TDataVersion_V1 { Key = key, Version = store.Version(key) }).ToArray()
            });
            api.Handle<TGetAcmpAppSettingsRequest_V1>((request, session) => data.AppSettings);
            api.Handle<TGetACMPServerInfoRequest_V1>((request, session) => data.ServerInfo);
            api.Handle<TGetMasterDataSettingsRequest_V1>((request, session) => new TGetMasterDataSettingsResponse_V1
            {
                MasterDataSettings = data.MasterDataSettings,
                Version = store.Version(MasterDataSettingsKey)
            });
            api.Handle<TGetCustomFieldListRequest_V1>((request, session) => new TGetCustomFieldListResponse_V1 { CustomFields = data.CustomFields });
            // A command without schema file is left out.
            api.Handle<TGetCommandSchemasRequest_V1>((request, session) => new TGetCommandSchemasResponse_V1
            {
                CommandSchemas = (request.Commands ?? new List<string>())
                    .Select(name => (name, file: Path.Combine(store.Folder, "Schemas", name + ".xsd")))
                    .Where(x => File.Exists(x.file))
                    .Select(x => new TCommandSchema_V1 { CommandName = x.name, Schema = File.ReadAllText(x.file) }).ToList()
            });
        }
    }
}
