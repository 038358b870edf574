/*
 * Holds the current user's granted right IDs and visible action directory IDs, loaded from the
 * server, and answers membership checks on them through two guard interfaces. LoadAsync must
 * succeed before either Check is called: both lists are null until then, and calling Contains on
 * them would throw.
 */
namespace Garmedor.Acmp.App.Libs.Services
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Garmedor.Acmp.App.Interfaces;
    using Garmedor.Acmp.App.Libs.Extensions;
    using Garmedor.Acmp.App.Libs.Interfaces;
    using Garmedor.Acmp.Data;
    using Garmedor.Acmp.PublicApi.Messages;
    using Garmedor.Logging;

    public class RightsProvider : IRightsProvider, IProvider, IVisibilityGuard, IRightGuard
    {
        /// <summary>
        /// Replaced as a whole by each successful LoadAsync, while a failed load keeps the previous
        /// list.
        /// </summary>
        public IList<Guid> GrantedRights { get; private set; }
        public IList<Guid> VisibleActionDirectories { get; private set; }

        private readonly IAcmpService acmpService;
        private readonly ILogger logger;

        public RightsProvider(IAcmpService acmpService, ILogger logger)
        {
            this.acmpService = acmpService;
            this.logger = logger;
        }

        /// <summary>
        /// Gets user rights from ACMP
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<ErrorCode> LoadAsync(System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            using (this.logger.TrackMethod())
            {
                /**
				 * Call GetOwnUserRights to get a list of rights and visible action directories. */
                var own_user_rights = await this.acmpService.PublishAsync<TGetOwnUserRightsResponse_V1>(new TGetOwnUserRightsRequest_V1(), cancellationToken).ConfigureAwait(false);

                // A valid reply carries the server's own error code; otherwise the app-side code
                // describes the failed request. Only a successful code replaces the lists, and the
                // code is returned to the caller either way.
                ErrorCode errorCode = own_user_rights.IsValidResponse ? own_user_rights.Response.AcmpErrorCode : own_user_rights.AppErrorCode;
                if (errorCode.IsSuccessful)
                {
                    // Each returned ID is converted to a Guid so that the Check methods compare
                    // plain Guids.
                    this.GrantedRights = own_user_rights.Response.AcmpRights.ConvertAll(x => (Guid)x);
                    this.VisibleActionDirectories = own_user_rights.Response.VisibleActionIds.ConvertAll(x => (Guid)x);
                }

                return errorCode;
            }
        }

        /// <summary>
        /// Encapsulated visible action directory check
        /// </summary>
        /// <param name="actionDirectoryId"></param>
        /// <returns>True if visible, False otherwise</returns>
        bool IVisibilityGuard.Check(Guid actionDirectoryId)
        {
            // Explicit implementation, so it can only be called through an IVisibilityGuard
            // reference; it does a linear search of the loaded list.
            return this.VisibleActionDirectories.Contains(actionDirectoryId);
        }

        /// <summary>
        /// Encapsulated right check
        /// </summary>
        /// <param name="rightId"></param>
        /// <returns>True if granted, False otherwise</returns>
        bool IRightGuard.Check(Guid rightId)
        {
            // Explicit implementation, so it can only be called through an IRightGuard reference;
            // it does a linear search of the granted rights.
            return this.GrantedRights.Contains(rightId);
        }
    }
}
