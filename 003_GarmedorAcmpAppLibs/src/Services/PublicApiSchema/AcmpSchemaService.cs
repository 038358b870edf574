/*
 * Fetches the XML schemas of five public API save commands from the server in one request, parses
 * each one and stores it under its command name, then wraps a stored schema in a typed schema
 * class when asked. LoadAsync has to succeed before GetSchema is called for a command, or
 * GetSchema throws. A later LoadAsync overwrites entries with the same name and keeps all the
 * others.
 */
using Garmedor.Acmp.App.Interfaces;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Services.PublicApiSchema.Schemas;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.PublicApi.Messages;
using Garmedor.Logging;
using Garmedor.Utility;
using Garmedor.Xamarin;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Schema;

namespace Garmedor.Acmp.App.Libs.Services.PublicApiSchema
{
    /// <summary>
    /// Service for accessing public API command schema.
    /// </summary>
    public class AcmpSchemaService : IAcmpSchemaService
    {
        private readonly IAcmpService acmpService;
        private readonly IFactory<IBasePropertyValidator> propertyValidatorFactory;
        private readonly ICommandVersionService commandVersionService;
        private readonly ILogger logger;

        /// <summary>
        /// Filled only by LoadAsync and read only by GetSchema; keys are command names exactly as
        /// the server returns them.
        /// </summary>
        private Dictionary<string, XmlSchema> schemas = new Dictionary<string, XmlSchema>();

        /// <summary>
        /// Initializes a new instance of the <see cref="AcmpSchemaService"/> class.
        /// </summary>
        /// <param name="logger">Logger.</param>
        /// <param name="acmpService">Acmp service.</param>
        /// <param name="propertyValidatorFactory">Property validator factory.</param>
        /// <param name="commandVersionService">Command version service.</param>
        public AcmpSchemaService(
            ILogger logger,
            IAcmpService acmpService,
            IFactory<IBasePropertyValidator> propertyValidatorFactory,
            ICommandVersionService commandVersionService)
        {
            this.logger = logger;
            this.commandVersionService = commandVersionService;
            this.propertyValidatorFactory = propertyValidatorFactory;
            this.acmpService = acmpService;
        }

        /// <inheritdoc/>
        public async Task<ErrorCode> LoadAsync(CancellationToken cancellationToken = default)
        {
            // Each name is taken from its schema class, so the names requested match the keys that
            // GetSchema is later called with.
            string[] commands = new[] { SaveAssetsSchema.CommandName, SaveLocationsSchema.CommandName, SaveContactsSchema.CommandName, SaveDepartmentsSchema.CommandName, SaveTicketsSchema.CommandName };
            AppPublicApiResponse<TGetCommandSchemasResponse_V1> appResponse = await acmpService.PublishAsync<TGetCommandSchemasResponse_V1>(new TGetCommandSchemasRequest_V1 { Commands = new List<string>(commands) }, cancellationToken).ConfigureAwait(false);
            // A valid response carries the server's own error code; otherwise the app-level code
            // describes why no usable response arrived.
            ErrorCode response = appResponse.IsValidResponse ? appResponse.Response.AcmpErrorCode : appResponse.AppErrorCode;

            // Returning here keeps CommandSchemas from being read on a failed response, where it
            // may not be filled.
            if (response.IsError)
            {
                logger.LogError("Loading command schemas failed. ResultCode: " + ((int)response).ToString());
                return response;
            }

            foreach (var schema in appResponse.Response.CommandSchemas)
            {
                using (var reader = new StringReader(schema.Schema))
                {
                    // With a null validation handler, XmlSchema.Read throws on schema errors, so
                    // one bad schema ends the loop and leaves the earlier ones stored.
                    schemas[schema.CommandName] = XmlSchema.Read(reader, null);
                }
            }

            return response;
        }

        /// <inheritdoc/>
        public T GetSchema<T>(string commandName) where T : Schemas.PublicApiSchema
        {
            if (!schemas.TryGetValue(commandName, out XmlSchema xmlSchema))
            {
                throw new InvalidOperationException($"Schema for Command '{commandName}' does not exists");
            }

            // Calls T's constructor that takes an XmlSchema, e.g.
            // GetSchema<SaveAssetsSchema>("SaveAssets_V1"); nothing checks that T fits the name,
            // and an exception from the constructor surfaces wrapped in TargetInvocationException.
            return (T)Activator.CreateInstance(typeof(T), xmlSchema);
        }
    }
}
