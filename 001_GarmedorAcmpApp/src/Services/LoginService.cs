/*
 * Logs in or reconnects through the server service, then checks prerequisites and turns the
 * outcome into a LoginResult carrying either success or a localized error message. Both public
 * methods wrap the server call in WithWaitCancellation, so a cancelled token ends the wait at once
 * and the method returns null instead of a result. Prerequisite checks run only after a successful
 * login or reconnect.
 */
using System;
using System.Net.WebSockets;
using System.Threading;
using System.Threading.Tasks;
using Garmedor.Acmp.App.Extensions;
using Garmedor.Acmp.App.Interfaces;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Models;
using Garmedor.Acmp.App.Models;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.Data;
using Garmedor.Sis.Sics.Clients;
using Garmedor.Logging;

namespace Garmedor.Acmp.App.Services
{
    public class LoginService : ILoginService
    {
        private readonly IAcmpService acmpService;
        private readonly IPrerequisites prerequisites;
        private readonly ILogger logger;

        public LoginService(IAcmpService acmpService, IPrerequisites prerequisites, ILogger logger)
        {
            this.acmpService = acmpService;
            this.prerequisites = prerequisites;
            this.logger = logger;
        }

        /// <summary>
        /// Returns null on cancellation and a LoginResult otherwise; every exception is turned into
        /// an error message rather than rethrown.
        /// </summary>
        public async Task<LoginResult> LoginAsync(LoginContext context, CancellationToken cancellationToken = default)
        {
            var loginResult = new LoginResult();

            try
            {
                ErrorCode acmpLoginResult = null;

                // The context's runtime type picks the matching LogInAsync overload.
                switch (context)
                {
                    case AcmpLoginContext acmpLoginContext:
                        acmpLoginResult = await WithWaitCancellation(acmpService.LogInAsync(acmpLoginContext, cancellationToken), cancellationToken);
                        break;

                    case DomainLoginContext domainLoginContext:
                        acmpLoginResult = await WithWaitCancellation(acmpService.LogInAsync(domainLoginContext, cancellationToken), cancellationToken);
                        break;
                }

                // Checked again after the await, because a cancellation that arrives just after
                // the login task finishes does not throw inside WithWaitCancellation.
                if (cancellationToken.IsCancellationRequested)
                    return null;

                if (acmpLoginResult.IsSuccessful)
                {
                    var prerequisiteResult = new PrerequisiteResult();
                    try
                    {
                        // A WebSocketException here is only logged; prerequisiteResult keeps its
                        // freshly constructed value, and that value's MandatoryError decides the
                        // outcome.
                        prerequisiteResult = await prerequisites.EnsureAsync(cancellationToken);
                    }
                    catch (WebSocketException e)
                    {
                        logger.LogException(e, "Websocket throw and exception while ensuring Prerequisites");
                    }

                    // The missing-information model is built in both branches, so the caller gets
                    // it whether or not the mandatory prerequisites passed.
                    if (prerequisiteResult.MandatoryError.IsSuccessful)
                    {
                        loginResult.IsSuccessful = true;
                        loginResult.MissingPrerequisiteInformation =
                            prerequisites.BuildMissingInformationModel(prerequisiteResult);
                    }
                    else
                    {
                        logger.LogWarning("prerequisiteResult was not successfull");
                        loginResult.ErrorMessage = prerequisiteResult.MandatoryError.ToLocalizedString();
                        loginResult.MissingPrerequisiteInformation =
                            prerequisites.BuildMissingInformationModel(prerequisiteResult);
                    }
                }
                else
                {
                    logger.LogWarning("loginResult was not successfull");
                    loginResult.ErrorMessage = acmpLoginResult.ToLocalizedString();
                }
            }
            catch (OperationCanceledException)
            {
                return null;
            }
            catch (SicsConnectionFailedException e)
            {
                logger.LogException(e);

                // A failed certificate check gets its own message and returns at once; other
                // connection failures use the localized connection info.
                if (e.ConnectionFailedInfo.ConnectionErrorCode == ConnectionErrorCode.CertificateValidationFailed)
                {
                    loginResult.ErrorMessage = TextResources.Msg_InvalidCertificate;

                    return loginResult;
                }

                loginResult.ErrorMessage = e.ConnectionFailedInfo.ToLocalizedString();
            }
            catch (Exception e)
            {
                logger.LogException(e);
                loginResult.ErrorMessage = TextResources.Error_Unknown;
            }

            return loginResult;
        }

        /// <summary>
        /// Unlike LoginAsync, only cancellation is handled: any other exception from the reconnect
        /// is rethrown. On success no missing-information model is built.
        /// </summary>
        public async Task<LoginResult> ReconnectAsync(CancellationToken cancellationToken = default)
        {
            var loginResult = new LoginResult();
            ErrorCode reconnectResult;
            try
            {
                reconnectResult = await WithWaitCancellation(acmpService.Reconnect(cancellationToken), cancellationToken);
            }
            catch
            {
                if (cancellationToken.IsCancellationRequested)
                    return null;
                throw;
            }

            if (reconnectResult.IsSuccessful)
            {
                // This call receives no cancellation token.
                var prerequisiteResult = await prerequisites.EnsureAsync();
             
                if (prerequisiteResult.MandatoryError.IsSuccessful)
                {
                    loginResult.IsSuccessful = true;
                }
                else
                {
                    loginResult.ErrorMessage = prerequisiteResult.MandatoryError.ToLocalizedString();
                    loginResult.MissingPrerequisiteInformation =
                        prerequisites.BuildMissingInformationModel(prerequisiteResult);
                }


            }
            else
            {
                loginResult.ErrorMessage = reconnectResult.ToLocalizedString();
            }

            return loginResult;

        }

        /// <summary>
        /// Races the task against a TaskCompletionSource that the token's callback completes.
        /// Cancellation therefore ends the wait without stopping the task itself, which keeps
        /// running. The registration is disposed as soon as the race is decided.
        /// </summary>
        private async Task<T> WithWaitCancellation<T>(Task<T> task, CancellationToken cancellationToken)
        {
            
            var cs = new TaskCompletionSource<bool>();
            using (cancellationToken.Register(s => ((TaskCompletionSource<bool>) s).TrySetResult(false), cs))
            {
                if (task != await Task.WhenAny(task, cs.Task))
                {
                    throw new OperationCanceledException(cancellationToken);
                }
            }

            // Awaiting the already finished task unwraps its result or rethrows its exception.
            return await task;
        }
    }
}
