/*
 * Caches the helpdesk configuration fetched from the ACMP service and downloads it again only when
 * the server's data version differs from the one it holds. LoadAsync asks for the data version of
 * one fixed key, unless nothing has been loaded yet. On a first load or a version change it
 * fetches the full settings, converts each list, orders the states by StateOrder and links
 * categories to their parents. ClearCachedItems resets the cached values and the remembered
 * version, so the next LoadAsync fetches everything again. The list properties stay null until the
 * first successful load, so callers run LoadAsync before reading them.
 */
namespace Garmedor.Acmp.App.Libs.Services.TicketManagement
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Garmedor.Acmp.App.Interfaces;
    using Garmedor.Acmp.App.Libs.Extensions;
    using Garmedor.Acmp.App.Libs.Interfaces;
    using Garmedor.Acmp.Data;
    using Garmedor.Acmp.PublicApi.Data;
    using Garmedor.Acmp.PublicApi.Messages;
    using Garmedor.Logging;

    /// <summary>
    /// Holds the ACMP HelpdeskSettings
    /// </summary>
    public class HelpdeskSettings : IHelpdeskSettings, IClearableCache
    {
        /// <summary>
        /// Fixed key sent in the data-version request; the version the server returns for it is
        /// compared with dataVersion.
        /// </summary>
        private static readonly AcmpGuid DataVersionKey = new AcmpGuid(Guid.Parse("{35889059-A080-46C3-9EF2-291003102AEB}"));
        private readonly ILogger logger;
        private readonly IAcmpService acmpService;
        /// <summary>
        /// Version of the settings currently held; the default Guid means nothing is loaded (or it
        /// was cleared), which forces a full fetch.
        /// </summary>
        private Guid dataVersion;

        /// <inheritdoc />
        public IList<TicketCategory> Categories { get; private set; }

        /// <inheritdoc />
        public IList<BusinessImpact> Impacts { get; private set; }

        /// <inheritdoc />
        public IList<TicketStatus> States { get; private set; }

        /// <inheritdoc />
        public IList<TicketResolution> Resolutions { get; private set; }

        /// <inheritdoc />
        public IList<TicketPriority> Priorities { get; private set; }

        /// <inheritdoc />
        public IList<TicketTextModule> TextModules { get; private set; }

        /// <inheritdoc />
        public IList<Guid> MandatoryCustomFields { get; private set; }

        /// <inheritdoc />
        public IList<Guid> SelectedTicketFields { get; private set; }

        /// <inheritdoc />
        public IList<Guid> SelectedContactFields { get; private set; }

        /// <inheritdoc />
        public int MaxAttachementSize { get; private set; }

        /// <inheritdoc />
        public bool NeedCommentToClose { get; private set; }

        /// <inheritdoc />
        public bool TimeTrackingEnabled { get; private set; }

        /// <inheritdoc />
        public bool ShowTimeTrackingDialogForNewComments { get; private set; }

        /// <inheritdoc />
        public bool TimeFrameRequiredToCloseTicket { get; private set; }

        /// <inheritdoc />
        public bool EnableResolution { get; private set; }

        /// <inheritdoc />
        public bool IsTicketKeywordsMandatory { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="HelpdeskSettings"/> class.
        /// </summary>
        /// <param name="logger">The <see cref="ILogger"/> to use</param>
        /// <param name="acmpService">The ACMP service to use</param>
        public HelpdeskSettings(ILogger logger, IAcmpService acmpService)
        {
            this.logger = logger;
            this.acmpService = acmpService;
        }

        /// <inheritdoc />
        public async Task<ErrorCode> LoadAsync()
        {
            using (logger.TrackMethod(nameof(LoadAsync)))
            {
                // With no version yet, the version check is skipped and the full settings are
                // requested straight away.
                var update = this.dataVersion.Equals(default(Guid));
                if (!update)
                {
                    logger.LogInformation("Checking HelpdeskSettings DataVersion");

                    var response = await this.acmpService.PublishAsync<TGetDataVersionsResponse_V1>(new TGetDataVersionsRequest_V1 { Keys = new AcmpGuid[] { DataVersionKey }.ToList() })
                        .ConfigureAwait(false);

                    // The ACMP error code counts only for a valid response; otherwise the app-side
                    // error code is used.
                    ErrorCode result = response.IsValidResponse ? response.Response.AcmpErrorCode : response.AppErrorCode;
                    if (result.IsSuccessful)
                    {
                        // Only one key was requested, so the first entry is the one for
                        // DataVersionKey.
                        var settingsDataVersion = response.Response.DataVersions[0];
                        if (this.dataVersion != settingsDataVersion.Version)
                        {
                            this.logger.LogInformation("HelpdeskSettings changed! Updating ...");
                            update = true;
                            // Stored before the full fetch; a successful fetch below replaces it
                            // with the version sent along with the settings.
                            dataVersion = settingsDataVersion.Version;
                        }
                    }
                    else
                    {
                        logger.LogInformation("Failed to check HelpdeskSettings DataVersion");
                        // The cached settings are left as they are and the error is passed to the
                        // caller.
                        return result;
                    }
                }

                if (update)
                {
                    this.logger.LogInformation("HelpdeskSettings not up to date. Getting settings from server.");
                    // Requests the complete settings; every property below is replaced only if
                    // this call succeeds.
                    var response = await acmpService.PublishAsync<TGetHelpdeskSettingsResponse_V2>(new TGetHelpdeskSettingsRequest_V2()).ConfigureAwait(false);
                    ErrorCode result = response.IsValidResponse ? response.Response.AcmpErrorCode : response.AppErrorCode;

                    if (result.IsSuccessful)
                    {
                        this.Categories = new List<TicketCategory>(response.Response.HelpdeskSettings.Categories.Select(x => (TicketCategory)x));
                        this.Impacts = new List<BusinessImpact>(response.Response.HelpdeskSettings.Impacts.Select(x => (BusinessImpact)x));
                        // States are sorted by ascending StateOrder, so consumers get them in that
                        // order without sorting again.
                        this.States = new List<TicketStatus>(response.Response.HelpdeskSettings.States.Select(x => (TicketStatus)x).OrderBy(x => x.StateOrder));
                        this.Resolutions = new List<TicketResolution>(response.Response.HelpdeskSettings.Resolutions.Select(x => (TicketResolution)x));
                        this.Priorities = new List<TicketPriority>(response.Response.HelpdeskSettings.Priorities.Select(x => (TicketPriority)x));
                        this.TextModules = new List<TicketTextModule>(response.Response.HelpdeskSettings.TextModules.Select(x => (TicketTextModule)x));
                        // The server sends these field ids as strings; Guid.Parse throws a
                        // FormatException on a malformed one.
                        this.MandatoryCustomFields = new List<Guid>(response.Response.HelpdeskSettings.MandatoryCustomFields.Select(x => Guid.Parse(x)));
                        this.SelectedTicketFields = new List<Guid>(response.Response.HelpdeskSettings.SelectedTicketFields.Select(x => Guid.Parse(x)));
                        this.SelectedContactFields = new List<Guid>(response.Response.HelpdeskSettings.SelectedContactFields.Select(x => Guid.Parse(x)));
                        // Settings missing from the response (null) become 0 or false.
                        this.MaxAttachementSize = response.Response.HelpdeskSettings.MaxAttachmentSize.GetValueOrDefault();
                        this.NeedCommentToClose = response.Response.HelpdeskSettings.NeedCommentToClose.GetValueOrDefault();
                        this.TimeTrackingEnabled = response.Response.HelpdeskSettings.TimeTrackingEnabled.GetValueOrDefault();
                        this.ShowTimeTrackingDialogForNewComments = response.Response.HelpdeskSettings.ShowTimeTrackingDialogForNewComments.GetValueOrDefault();
                        this.TimeFrameRequiredToCloseTicket = response.Response.HelpdeskSettings.TimeFrameRequiredToCloseTicket.GetValueOrDefault();
                        this.EnableResolution = response.Response.HelpdeskSettings.EnableResolution.GetValueOrDefault();
                        this.IsTicketKeywordsMandatory = response.Response.HelpdeskSettings.IsTicketKeywordsMandatory.GetValueOrDefault();
                        // Takes the version delivered with the settings, so the next LoadAsync
                        // compares against what was actually loaded.
                        this.dataVersion = response.Response.Version;

                        // Pairwise pass over all categories: each category whose ParentId equals
                        // another category's Id gets that one as Parent. For example, with A (Id
                        // 1) and B (ParentId 1), B.Parent becomes A. The Equals check stops a
                        // category from becoming its own parent. The work grows with the square of
                        // the category count.
                        foreach (var item in this.Categories)
                        {
                            foreach (var toAssignParent in this.Categories)
                            {
                                if (!item.Equals(toAssignParent) && item.ParentId.Equals(toAssignParent.Id))
                                {
                                    item.Parent = toAssignParent;
                                }
                            }
                        }
                    }

                    // On failure, all cached properties keep their earlier values.
                    return result;
                }

                // The version is unchanged, so the cached settings are still current.
                return ErrorCode.Ok;
            }
        }

        /// <inheritdoc />
        public void ClearCachedItems()
        {
            // Lists are emptied in place, which also empties any reference a caller holds; the
            // null checks cover a clear before the first load. The three field-id lists and
            // IsTicketKeywordsMandatory are not reset here and keep their values until the next
            // full load.
            this.Categories?.Clear();
            this.Impacts?.Clear();
            this.States?.Clear();
            this.Resolutions?.Clear();
            this.Priorities?.Clear();
            this.TextModules?.Clear();
            this.MaxAttachementSize = 0;
            this.NeedCommentToClose = false;
            this.TimeTrackingEnabled = false;
            this.ShowTimeTrackingDialogForNewComments = false;
            this.TimeFrameRequiredToCloseTicket = false;
            this.EnableResolution = false;
            // Resetting the version makes the next LoadAsync skip the version check and fetch
            // everything.
            this.dataVersion = default(Guid);
        }
    }
}
