/*
 * Wraps every request the base ACMP service publishes so the app gets a response object instead of
 * an exception. Connection failures, timeouts and other errors are logged and turned into a new T
 * carrying an AppErrorCode, while cancellation is rethrown. A shared flag is set at the start of
 * each publish and cleared by LogOut, so requests that finish after a logout report
 * RequestCancelled rather than a connection error. Login is skipped with NetworkNotAvailable when
 * the device has no network, and the loading dialog is hidden after every publish, whether it
 * succeeded or failed.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Garmedor.Xamarin.DeviceServices;
using Garmedor.Acmp.App.Libs;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Interfaces.Settings;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.PublicApi.Messages;
using Garmedor.Logging;
using Garmedor.Sis.Sics.Clients;

namespace Garmedor.Acmp.App.Services
{
	/// <summary>
	/// Concreted ACMP service for the App.
	/// </summary>
	/// <remarks>
	/// We took this class to be able using the toast service and the error message handling via UserDialogs within libraries.
	/// We need both because it only works for main xamarin app, but not for libraries. We do not want to include these
	/// functionalities in the acmp library itself and because of that, we moved it to the main xamarin application. This service
	/// makes it easy to handle the Acmp-Connection based on our full service.
	/// </remarks>
    public class AppAcmpService : AcmpService
	{
        private readonly IUserDialogs userDialogs;
		private readonly IToastService toastService;
		private readonly IConnectivityService connectivity;

        /// <summary>
        /// Set to true by each PublishAsync and to false by LogOut. It is one field for the whole
        /// instance, so a publish started later turns it back on for requests already in flight
        /// too.
        /// </summary>
        private bool showConnectionErrors = false;

		/// <summary>
		/// Constructor AppAcmpService.
		/// </summary>
		/// <param name="logger"><see cref="ILogger"/>.</param>
		/// <param name="connectionSettings"><see cref="IConnectionSettings"/></param>
		/// <param name="userDialogs"><see cref="IUserDialogs"/>.</param>
		/// <param name="toastService"><see cref="IToastService"/>.</param>
		/// <param name="acceptCertificateHandler"><see cref="TrustCertificatePredicate"/>.</param>
		/// <param name="unauthentificatedAction"><see cref="UnauthentificatedAction"/>.</param>
		/// <param name="connectivity"><see cref="IConnectivityService"/>.</param>
		/// <param name="sicsClientFactory"><see cref="ISicsClientFactory"/>.</param>
		public AppAcmpService(ILogger logger, IConnectionSettings connectionSettings,
			TrustCertificatePredicate acceptCertificateHandler, UnauthentificatedAction unauthentificatedAction,
			IUserDialogs userDialogs, IToastService toastService, IConnectivityService connectivity,
            ISicsClientFactory sicsClientFactory, GetCachingService getCachingService, ILoggingSettings loggingSettings)
			: base(logger, connectionSettings, acceptCertificateHandler, unauthentificatedAction, sicsClientFactory, getCachingService, loggingSettings)
			
		{
			this.toastService = toastService;
			this.userDialogs = userDialogs;
			this.connectivity = connectivity;
		}

        protected override async Task<T> PublishAsync<T, TResponse>(PublicApiRequest request, 
            CancellationToken cancellationToken = default(CancellationToken))
        {
            using (Logger.TrackMethod())
            {
                // Re-enabled here so a publish after a logout reports its errors again; only a
                // LogOut during the await below can turn it off before it is read.
                showConnectionErrors = true;
                string requestTypeName = request.GetType().FullName;
                try
                {
                    Logger.LogInformation($"Sending message '{requestTypeName}'");

                    var response = await base.PublishAsync<T, TResponse>(request, cancellationToken).ConfigureAwait(false);

                    Logger.LogInformation($"Got result message for '{requestTypeName}'");

                    // A failed result code is swapped for RequestCancelled only when a logout
                    // happened while waiting; otherwise the response is returned as it is,
                    // successful or not.
                    if (!showConnectionErrors && (ErrorCode)response.Response.ResultCode != ErrorCode.Ok)
                    {
                        var messageAborted = new T();
                        messageAborted.AppErrorCode = AppErrorCode.RequestCancelled;
                        return messageAborted;
                    }
                    
                    return response;
                }
                catch (SicsConnectionFailedException e)
                {
                    Logger.LogException(e, $"Exception occured on message '{requestTypeName}'", LogEntryLevel.Error);
                    if (!showConnectionErrors)
                    {
                        var messageAborted = new T();
                        messageAborted.AppErrorCode = AppErrorCode.RequestCancelled;
                        return messageAborted;
                    }
                    var messageConnectionFailed = new T();
                    // The failure details from the connection layer are mapped to an AppErrorCode
                    // by the ToAppError extension.
                    messageConnectionFailed.AppErrorCode = e.ConnectionFailedInfo.ToAppError();
                    return messageConnectionFailed;
                }
                catch (TimeoutException e)
                {
                    Logger.LogException(e, $"Exception occured on message '{requestTypeName}'", LogEntryLevel.Error);
                    if (!showConnectionErrors)
                    {
                        var messageAborted = new T();
                        messageAborted.AppErrorCode = AppErrorCode.RequestCancelled;
                        return messageAborted;
                    }
                    var messageTimeout = new T();
                    messageTimeout.AppErrorCode = AppErrorCode.ConnectionTimedOut;
                    return messageTimeout;
                }
                catch (OperationCanceledException)
                {
                    // Cancellation passes through unchanged, including TaskCanceledException,
                    // which derives from it; this catch must stay before the general Exception
                    // catch or cancellation would be reported as AppUnspecified.
                    throw;
                }
                catch (Exception e)
                {
                    Logger.LogException(e, $"Exception occured on message '{requestTypeName}'", LogEntryLevel.Error);
                    if (!showConnectionErrors)
                    {
                        var messageAborted = new T();
                        messageAborted.AppErrorCode = AppErrorCode.RequestCancelled;
                        return messageAborted;
                    }
                    var message = new T();
                    message.AppErrorCode = AppErrorCode.AppUnspecified;
                    return message;
                }
                finally
                {
                    // The loading indicator is hidden after every publish, including the rethrown
                    // cancellation.
                    userDialogs.HideLoading();
                }
            }
        }

        protected override async Task<AppErrorCode> EnsureLogin()
		{
            using (Logger.TrackMethod())
            {
                // Without network the base login is not attempted at all, and the caller gets
                // NetworkNotAvailable straight away.
                if (connectivity.HasNetwork())
                {
                    return await base.EnsureLogin().ConfigureAwait(false);
                }
                return AppErrorCode.NetworkNotAvailable;
            }
			
		}

        public override void LogOut(string token)
        {
            // Cleared before the base logout runs, so any publish that completes during or after
            // it returns RequestCancelled instead of surfacing an error.
            showConnectionErrors = false;
            base.LogOut(token);
        }
    }
}
