/*
 * Connects the app to a SICS message server over a secure WebSocket and sends requests through
 * that connection to an ACMP server, either as ICQL messages or as proxied HTTP requests. Only one
 * connect runs at a time, and each connect replaces the shared client. A successful connect saves
 * the session id and token in the connection settings, and later reconnects read them back.
 * Logging in uses credentials, while EnsureLogin and Reconnect first try the stored session and
 * then the stored token. After each successful connect, the lazily created login caching service
 * is told which kind of login happened.
 */
using Garmedor.Acmp.App.Interfaces;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Interfaces.Settings;
using Garmedor.Acmp.App.Libs.Models;
using LoginCache = Garmedor.Acmp.App.Libs.Models.LoginCache;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.PublicApi;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Acmp.PublicApi.Messages;
using Garmedor.Logging;
using Garmedor.Sis.Sics.Clients;
using Garmedor.Sis.Sics.Icql;
using Garmedor.Sis.Sics.Icql.Helper;
using Garmedor.Sis.Sics.Icql.Messages.UserManagement;
using Garmedor.Sis.Sics.Interfaces.Clients;
using Garmedor.Sis.Sics.Interfaces.Interfaces;
using Garmedor.Sis.Sics.Interfaces.Messages;
using Garmedor.Sis.Sics.Interfaces.UserManagement;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.WebSockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace Garmedor.Acmp.App.Libs.Services
{
    public class AcmpService : IAcmpService
    {
        private const string AcmpVirtualRouter = "VCMN";

        private const string AcmpRoutingKey = "?.Garmedor.Components.ACMPServer.";

        /// <summary>
        /// Used as the virtual router when the client is created, for generic ICQL publishes and
        /// for HTTP proxy sends.
        /// </summary>
        private const string VirtualRouter = "VCMN";

        private const string Protocol = "wss";

        private const string RoutingChannel = "Garmedor.Components.ACMPApp";

        /// <summary>
        /// Its subscription key is made from a fresh GUID on every connect, so each new client
        /// subscribes under its own routing key.
        /// </summary>
        private readonly RoutingChannel appRoutingChannel = new RoutingChannel(RoutingChannel);

        /// <summary>
        /// Lets only one InternalConnectAsync run at a time. It is taken with the synchronous Wait,
        /// so a second caller blocks its thread until the first connect has finished.
        /// </summary>
        private readonly SemaphoreSlim semaphore = new SemaphoreSlim(1, 1);

        private readonly ILogger logger;

        private readonly IConnectionSettings connectionSettings;

        private readonly ISicsClientFactory sicsClientFactory;

        /// <summary>
        /// This delegate is called at most once, on the first access to CachingService, and never
        /// in the constructor.
        /// </summary>
        private readonly GetCachingService getCachingService;

        private readonly ILoggingSettings loggingSettings;

        /// <summary>
        /// Stays null until the first connect, and each later connect replaces it with a new
        /// instance.
        /// </summary>
        private ISicsClient client;

        /// <summary>
        /// The static certificate callback set in the constructor reads this field each time it
        /// runs, not a copy taken when it was set.
        /// </summary>
        private TrustCertificatePredicate trustCertificate;

        /// <summary>
        /// Runs when EnsureLogin cannot restore a connection. It may be null.
        /// </summary>
        private UnauthentificatedAction unauthentificatedAction;

        private ILoginCachingService cachingService;

        /// <summary>
        /// With a stored server id the key targets that one server, e.g. id "X1" gives
        /// "?.Garmedor.Components.ACMPServer.X1"; with none it ends in "*" so any ACMP server
        /// matches.
        /// </summary>
        private string SpecificAcmpRoutingKey
        {
            get
            {
                if (!string.IsNullOrEmpty(connectionSettings.LastUsedAcmpServerId))
                {
                    return AcmpRoutingKey + connectionSettings.LastUsedAcmpServerId;
                }
                return "?.Garmedor.Components.ACMPServer.*";
            }
        }

        /// <summary>
        /// Reports false before any connect has created a client.
        /// </summary>
        public bool IsConnected => client?.IsConnected ?? false;

        protected ILogger Logger => logger;

        private ILoginCachingService CachingService
        {
            get
            {
                if (cachingService == null)
                {
                    cachingService = getCachingService();
                }
                return cachingService;
            }
        }

        /// <summary>
        /// Holds the version reported by the last successful open. It is null when the server sent
        /// no version or one that Version.TryParse rejects.
        /// </summary>
        public Version SicsVersion { get; private set; }

        /// <summary>
        /// Reading this creates the caching service through the delegate if it does not exist yet.
        /// </summary>
        public AcmpServerInfo AcmpServerInfo => CachingService.AcmpServerInfo;

        public AcmpService(ILogger logger, IConnectionSettings connectionSettings, TrustCertificatePredicate acceptCertificateHandler, UnauthentificatedAction unauthentificatedAction, ISicsClientFactory sicsClientFactory, GetCachingService getCachingService, ILoggingSettings loggingSettings)
        {
            this.getCachingService = getCachingService;
            this.sicsClientFactory = sicsClientFactory;
            this.connectionSettings = connectionSettings;
            this.logger = logger;
            trustCertificate = acceptCertificateHandler;
            this.unauthentificatedAction = unauthentificatedAction;
            this.loggingSettings = loggingSettings;
            // The certificate validation service is static, so every instance overwrites this
            // callback and the most recently built service handles validation.
            CertifacteValidationService.TrustCertificateCallback = (X509Certificate certificate) => trustCertificate(certificate);
        }

        /// <summary>
        /// Closing runs on the thread pool. Timeout and WebSocket errors from Close are swallowed,
        /// so closing a connection that is already broken does not throw. The call does nothing
        /// when no client is connected.
        /// </summary>
        public async Task CloseAsync()
        {
            using (Logger.TrackMethod())
            {
                await Task.Run(delegate
                {
                    if (client?.IsConnected ?? false)
                    {
                        try
                        {
                            client.Close();
                        }
                        catch (TimeoutException)
                        {
                        }
                        catch (WebSocketException)
                        {
                        }
                    }
                }).ConfigureAwait(continueOnCapturedContext: false);
            }
        }

        /// <summary>
        /// Does nothing when no connect has created a client yet.
        /// </summary>
        public void DeleteCurrentCaCertificate()
        {
            client?.DeleteCurrentCaCertificate();
        }

        private static string BuildEndpoint(string hostName, int port)
        {
            if (System.Net.IPAddress.TryParse(hostName, out var address) && address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
            {
                hostName = $"[{hostName}]";
            }

            return $"{Protocol}://{hostName}:{port}";
        }

        /// <summary>
        /// Replaces the client and opens it with the given login under the semaphore, then records
        /// the token, SICS version and session id from the open result. It returns AppOk, or
        /// AppUnspecified when cancelled. Errors from Open that happen without cancellation reach
        /// the caller, and RestoreLastSession and ReconnectWithToken rely on that to catch refused
        /// connections.
        /// </summary>
        private async Task<AppErrorCode> InternalConnectAsync(LoginContext login, CancellationToken cancellationToken = default)
        {
            using (Logger.TrackMethod())
            {
                try
                {
                    semaphore.Wait();
                    Logger.LogObject(login);

                    // An earlier connection is closed before the field is overwritten, so the old
                    // client is not left open.
                    if (IsConnected)
                    {
                        client.Close();
                    }

                    client = sicsClientFactory.Create(BuildEndpoint(login.SicsServer, login.SicsPort).Trim(), VirtualRouter, new string[1] { appRoutingChannel.GetSubscriptionRoutingKey(Guid.NewGuid().ToString()) });
                    // The certificate folder has to be set before the current certificate path is
                    // read on the next line.
                    client.SetCertificateFolder(connectionSettings.CertificateFolder);
                    CertifacteValidationService.LocalCaCertPath = client.GetCurrentCertificatePath();
                    client.SetShouldDownloadCallback(CertifacteValidationService.ShouldDownloadCertificate);

                    // If the token is already cancelled, Task.Run does not start the delegate and
                    // the await throws a cancellation exception. The finally block still releases
                    // the semaphore.
                    await Task.Run(() =>
                    {
                        Guid attempt = Guid.NewGuid();
                        logger.LogInformation($"[Attempt={attempt}] Start connection attempt");
                        Sis.Sics.Clients.ExchangeClients.OpenClientResult openClientResult = null;
                        try
                        {
                            openClientResult = client.Open(login.Credentials, cancellationToken);
                        }
                        catch
                        {
                            // When Open fails because of cancellation, the error is dropped and
                            // openClientResult stays null. The cancellation branch below handles
                            // that case without reading the result.
                            if (!cancellationToken.IsCancellationRequested)
                            {
                                throw;
                            }
                        }

                        // The token is stored for ReconnectWithToken and the session id for
                        // RestoreLastSession.
                        if (!cancellationToken.IsCancellationRequested)
                        {
                            if (openClientResult.TryGetPropertyStringValue("Token", out var token))
                            {
                                connectionSettings.Token = token;
                            }

                            if (openClientResult.TryGetPropertyStringValue("SicsVersion", out var sicsVersionStr) && Version.TryParse(sicsVersionStr, out var sicsVersion))
                            {
                                SicsVersion = sicsVersion;
                            }
                            else
                            {
                                logger.LogWarning($"[Attempt={attempt}] Connected");
                                // Resetting to null keeps a version from an earlier connection
                                // from staying in place.
                                SicsVersion = null;
                            }

                            connectionSettings.LastUsedSession = client.SessionId;
                            logger.LogInformation($"[Attempt={attempt}] Connected");
                        }
                        else
                        {
                            // A client that opened before the cancellation took effect is closed
                            // again, and any error from that close is ignored.
                            if (client.IsConnected)
                            {
                                try
                                {
                                    logger.LogInformation($"[Attempt={attempt}] Disconnect");
                                    client.Close();
                                }
                                catch
                                {
                                }
                            }
                            logger.LogInformation($"[Attempt={attempt}] Connection was cancelled");
                        }

                    }, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                    // Cancellation is checked again here, so a token cancelled during the open
                    // gives AppUnspecified even though no exception was thrown.
                    return (!cancellationToken.IsCancellationRequested) ? AppErrorCode.AppOk : AppErrorCode.AppUnspecified;
                }
                finally
                {
                    semaphore.Release();
                }
            }
        }

        /// <summary>
        /// Only checks that the built wss address parses as a Uri. No connection is tried.
        /// </summary>
        public bool IsEndpointValid(string hostName, int port)
        {
            if (!Uri.TryCreate(BuildEndpoint(hostName, port), UriKind.RelativeOrAbsolute, out var _))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Wraps the typed response in the default AppPublicApiResponse container.
        /// </summary>
        public virtual async Task<AppPublicApiResponse<TResponse>> PublishAsync<TResponse>(PublicApiRequest request, CancellationToken cancellationToken = default) where TResponse : PublicApiResponse, new()
        {
            return await PublishAsync<AppPublicApiResponse<TResponse>, TResponse>(request, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// Makes sure a connection exists, then publishes and waits on the thread pool. On login
        /// failure it returns a T that carries only the error code and leaves Response unset.
        /// </summary>
        protected virtual async Task<T> PublishAsync<T, TResponse>(PublicApiRequest request, CancellationToken cancellationToken = default) where T : AppPublicApiResponse<TResponse>, new() where TResponse : PublicApiResponse, new()
        {
            AppErrorCode result = await EnsureLogin().ConfigureAwait(continueOnCapturedContext: false);
            if (result != AppErrorCode.AppOk)
            {
                return new T
                {
                    AppErrorCode = result
                };
            }

            // The ICQL message goes to the stored ACMP server, or to any ACMP server when no id is
            // stored, with a 10000 timeout and the request's own version.
            Func<TResponse> func = () => client.PublishIcqlAndAwaitAnswer<TResponse>(Logger, request, VirtualRouter, SpecificAcmpRoutingKey, null, null, 10000, request.Version, cancellationToken);
            TResponse response;
            // Ticket list requests are built by hand in TicketListHack instead of going through
            // the generic ICQL serialization. The "as TResponse" cast yields null when TResponse
            // is not TGetTicketListResponse_V1.
            if (request is TGetTicketListRequest_V1 ticketListRequest)
            {
                response = await Task.Run(() => TicketListHack(ticketListRequest)).ConfigureAwait(continueOnCapturedContext: false) as TResponse;
            }
            else
            {
                response = await Task.Run(func).ConfigureAwait(continueOnCapturedContext: false);
            }

            return new T
            {
                Response = response
            };
        }

        /// <summary>
        /// Does nothing when there is no connection.
        /// </summary>
        public virtual void LogOut(string token)
        {
            if (IsConnected)
            {
                client.LogOut(token);
            }
        }

        /// <summary>
        /// After a successful credential connect, the first-login flag is reset and the cache is
        /// told that a password login happened. A cache error returns InitializationFailed but
        /// leaves the connection open. A cancelled connect skips the cache step and returns
        /// AppUnspecified.
        /// </summary>
        public async Task<AppErrorCode> LogInAsync(AcmpLoginContext loginData, CancellationToken cancellationToken = default)
        {
            AppErrorCode result = await InternalConnectAsync(loginData, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            if (result == AppErrorCode.AppOk)
            {
                RestFirstLoginInCache();
                if ((await CachingService.Handle(LoginCache.LoginType.Password, cancellationToken).ConfigureAwait(continueOnCapturedContext: false)).IsError)
                {
                    return AppErrorCode.InitializationFailed;
                }
            }
            return result;
        }

        /// <summary>
        /// Runs the same steps as the ACMP overload and also reports the login to the cache as a
        /// password login.
        /// </summary>
        public async Task<AppErrorCode> LogInAsync(DomainLoginContext loginData, CancellationToken cancellationToken = default)
        {
            AppErrorCode result = await InternalConnectAsync(loginData, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            if (result == AppErrorCode.AppOk)
            {
                RestFirstLoginInCache();
                if ((await CachingService.Handle(LoginCache.LoginType.Password, cancellationToken).ConfigureAwait(continueOnCapturedContext: false)).IsError)
                {
                    return AppErrorCode.InitializationFailed;
                }
            }
            return result;
        }

        /// <summary>
        /// Takes effect only when the cache is the concrete LoginCachingService. For any other
        /// implementation it does nothing.
        /// </summary>
        private void RestFirstLoginInCache()
        {
            (CachingService as LoginCachingService)?.ResetFirstLogin();
        }

        /// <summary>
        /// Skips reconnecting when the client is already connected. Otherwise it calls Reconnect
        /// without a cancellation token, and any result other than AppOk triggers the
        /// unauthenticated action.
        /// </summary>
        protected virtual async Task<AppErrorCode> EnsureLogin()
        {
            if (IsConnected)
            {
                Logger.LogInformation("Already connected");
                return AppErrorCode.AppOk;
            }
            AppErrorCode appErrorCode = await Reconnect().ConfigureAwait(continueOnCapturedContext: false);
            if (appErrorCode != AppErrorCode.AppOk)
            {
                unauthentificatedAction?.Invoke();
            }
            return appErrorCode;
        }

        /// <summary>
        /// Tries the stored session first and then the stored token. When the session connects but
        /// the session cache handling fails, it returns InitializationFailed without trying the
        /// token. Exceptions other than a refused connection in RestoreLastSession reach the
        /// caller, and then the token is not tried.
        /// </summary>
        public async Task<AppErrorCode> Reconnect(CancellationToken cancellationToken = default)
        {
            using (Logger.TrackMethod())
            {
                AppErrorCode appErrorCode = await RestoreLastSession(cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                if (appErrorCode == AppErrorCode.AppOk)
                {
                    if ((await CachingService.Handle(LoginCache.LoginType.Session, cancellationToken).ConfigureAwait(continueOnCapturedContext: false)).IsError)
                    {
                        return AppErrorCode.InitializationFailed;
                    }
                    return AppErrorCode.AppOk;
                }
                AppErrorCode tokenResult = await ReconnectWithToken(cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                if (tokenResult == AppErrorCode.AppOk)
                {
                    if ((await CachingService.Handle(LoginCache.LoginType.Token, cancellationToken).ConfigureAwait(continueOnCapturedContext: false)).IsError)
                    {
                        return AppErrorCode.InitializationFailed;
                    }
                }

                return tokenResult;
            }
        }

        /// <summary>
        /// Sends the HTTP request through the SICS client's proxy to the ACMP routing key after
        /// making sure a connection exists.
        /// </summary>
        public async Task<HttpResponseMessage> SendHttpProxyAsync(HttpRequestMessage httpRequest, HttpCompletionOption httpCompletionOption = HttpCompletionOption.ResponseContentRead, CancellationToken cancellationToken = default)
        {
            using (Logger.TrackMethod())
            {
                if (await EnsureLogin().ConfigureAwait(continueOnCapturedContext: false) == AppErrorCode.AppOk)
                {
                    return await client.HttpProxyClient.SendAsync(httpRequest, VirtualRouter, SpecificAcmpRoutingKey, httpCompletionOption, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                }
                // By the time this is reached, EnsureLogin has already run the unauthenticated
                // action.
                throw new InvalidOperationException("#TODO: Add handling for this case?");
            }
        }

        /// <summary>
        /// Reconnects with the stored server, port and session id. A LastUsedSession that is not a
        /// GUID makes Guid.Parse throw FormatException, which is not caught here.
        /// </summary>
        private async Task<AppErrorCode> RestoreLastSession(CancellationToken cancellationToken = default)
        {
            using (Logger.TrackMethod())
            {
                if (string.IsNullOrEmpty(connectionSettings.LastUsedSession))
                {
                    logger.LogInformation("LastUsedSession is empty");
                    return AppErrorCode.SessionNotExists;
                }

                try
                {
                    return await InternalConnectAsync(new AcmpSessionLoginContext(connectionSettings.LastUsedSicsServer, connectionSettings.LastUsedSicsPort, Guid.Parse(connectionSettings.LastUsedSession)), cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                }
                catch (SicsConnectionFailedException ex) when (ex.ConnectionFailedInfo.ConnectionErrorCode == ConnectionErrorCode.ConnectionRefused)
                {
                    logger.LogInformation("ConnectionRefused: Session isn't valid anymore");
                    // Clearing the refused session makes the next Reconnect report
                    // SessionNotExists at once and go straight to the token.
                    connectionSettings.LastUsedSession = string.Empty;
                    return AppErrorCode.SessionNotValid;
                }
            }
        }

        /// <summary>
        /// Reconnects with the stored server, port, user name, ACMP server and token. Only a
        /// refused connection is turned into an error code, and any other exception reaches the
        /// caller.
        /// </summary>
        private async Task<AppErrorCode> ReconnectWithToken(CancellationToken cancellationToken = default)
        {
            using (Logger.TrackMethod())
            {
                if (string.IsNullOrEmpty(connectionSettings.Token))
                {
                    logger.LogInformation("Token is empty");
                    return AppErrorCode.TokenNotExists;
                }

                try
                {
                    return await InternalConnectAsync(new AcmpTokenLoginContext(connectionSettings.LastUsedSicsServer, connectionSettings.LastUsedSicsPort, connectionSettings.LastUsedUserName, connectionSettings.LastUsedAcmpServer, connectionSettings.Token), cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                }
                catch (SicsConnectionFailedException ex) when (ex.ConnectionFailedInfo.ConnectionErrorCode == ConnectionErrorCode.ConnectionRefused)
                {
                    logger.LogInformation("ConnectionRefused: Token isn't valid anymore");
                    // Clearing the refused token makes later token reconnects return
                    // TokenNotExists without trying to connect.
                    connectionSettings.Token = string.Empty;
                    return AppErrorCode.TokenNotValid;
                }
            }
        }

        /// <summary>
        /// Serializes the request to ICQL, removes the TemplateId element when it is null or an
        /// empty GUID, and parses the text back into a new request. The removal only matches the
        /// exact text "&lt;TemplateId&gt;" + value + "&lt;/TemplateId&gt;", so a TemplateId in any
        /// other serialized form stays in place.
        /// </summary>
        private TSaveTicketRequest_V4 SaveTicketHack(TSaveTicketRequest_V4 request, ILogger logger)
        {
            string sicsMessage = ((IcqlMessage)(object)request).ToIcql();
            if (request.Ticket.TemplateId.IsNull || (Guid)request.Ticket.TemplateId == Guid.Empty)
            {
                sicsMessage = sicsMessage.Replace("<TemplateId>" + request.Ticket.TemplateId.ToString() + "</TemplateId>", string.Empty);
            }

            // If the edited ICQL no longer parses, an InvalidCastException is thrown instead of
            // returning a partly built request.
            if (!IcqlMessage.TryGetMessage<TSaveTicketRequest_V4>(sicsMessage, logger, out TSaveTicketRequest_V4 parsedRequest))
            {
                throw new InvalidCastException("Couldn't parse icql TSaveTicketRequest_V4 back to request");
            }

            return parsedRequest;
        }

        /// <summary>
        /// Builds the GetTicketList ICQL by hand and adds only the filters that are set, always in
        /// the same fixed order. It publishes the message synchronously with a 10000 timeout and
        /// returns the parsed list, or throws for an unauthorized or unknown reply. The
        /// cancellation token is not used here.
        /// </summary>
        private TGetTicketListResponse_V1 TicketListHack(TGetTicketListRequest_V1 request)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("<ICQL xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns=\"http://acmp.com/GetTicketListRequest_V1\">").Append("<ACMP>").Append("<GetTicketList ActionType=\"Request\" version=\"1\">")
                .Append("<TGetTicketListRequest_V1 xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">");

            if(!string.IsNullOrEmpty(request.FilterText))
            {
                // Escaping turns markup characters into entities, so "a<b" is written as "a&lt;b"
                // and stays valid XML.
                stringBuilder.Append("<FilterText>").Append(System.Security.SecurityElement.Escape(request.FilterText)).Append("</FilterText>");
            }
            if (!request.StateId.IsNull)
            {
                stringBuilder.Append("<StateId>").Append(AcmpGuid.ToString((Guid)request.StateId)).Append("</StateId>");
            }
            if (request.ResolutionId != null)
            {
                // Resolution and priority are written in their default string form with no
                // escaping, while the GUID filters go through AcmpGuid.ToString.
                stringBuilder.Append("<ResolutionId>").Append(request.ResolutionId).Append("</ResolutionId>");
            }
            if (request.PriorityId != null)
            {
                stringBuilder.Append("<PriorityId>").Append(request.PriorityId).Append("</PriorityId>");
            }
            if (!request.CategoryId.IsNull)
            {
                stringBuilder.Append("<CategoryId>").Append(AcmpGuid.ToString((Guid)request.CategoryId)).Append("</CategoryId>");
            }
            if (!request.ImpactId.IsNull)
            {
                stringBuilder.Append("<ImpactId>").Append(AcmpGuid.ToString((Guid)request.ImpactId)).Append("</ImpactId>");
            }
            if (!request.ContactId.IsNull)
            {
                stringBuilder.Append("<ContactId>").Append(AcmpGuid.ToString((Guid)request.ContactId)).Append("</ContactId>");
            }
            if (!request.AssigneeId.IsNull)
            {
                stringBuilder.Append("<AssigneeId>").Append(AcmpGuid.ToString((Guid)request.AssigneeId)).Append("</AssigneeId>");
            }

            stringBuilder.Append("</TGetTicketListRequest_V1>").Append("</GetTicketList>").Append("</ACMP>").Append("</ICQL>");


            Guid messageId = Guid.NewGuid();

            string logTag = $"[MID={messageId}]";
            // No extra tags are passed, so the tag is just "ICQL". The empty pattern array is
            // passed when looking for body parts to leave out of logs.
            MsgCommand_Publish msg = CreatePublishMessage(stringBuilder.ToString(), "VCMN", SpecificAcmpRoutingKey, messageId, null, 10000, request.Version, Array.Empty<string>());
            if (loggingSettings.EnableMessageLogging)
            {
                Logger.Log("ICQL Request", LogEntryLevel.Error, LogEntryType.Message, stringBuilder.ToString());
            }

            // A reply that does not carry a body, including a null reply, ends in
            // IcqlClientException.
            IMessageWithBody messageWithBody = client.PublishAndAwaitAnswer(msg, 10000) as IMessageWithBody;
            if (messageWithBody == null)
            {
                throw new IcqlClientException(logTag + " Received response with no body.");
            }

            XElement xElement = IcqlMessage.Parse(messageWithBody.BodyToString());
            if (IcqlMessage.TryGetMessage<TGetTicketListResponse_V1>(xElement, logger, out TGetTicketListResponse_V1 ticketListResponse))
            {
                IcqlMessage.GetSequenceAndAction(ticketListResponse.GetType(), out string sequence, out string action);
                logger.LogDebug(logTag + " Received IcqlMessage response: Sequence '" + sequence + "', Action '" + action + "'");

                return ticketListResponse;
            }

            // A not-authorized reply becomes NotAuthorizedException. The missing rights are added
            // to the message only when the result is InsufficientRights, but the exception always
            // gets the MissingRights value.
            if (IcqlMessage.TryGetMessage<NotAuthorizedMessage>(xElement, logger, out NotAuthorizedMessage notAuthorizedMessage))
            {

                logger.LogError(logTag + " Received insufficient rights response.");
                string insufficientRights = $"Insufficient rights received as response to message '{messageId}'.";
                if (notAuthorizedMessage.Result == AuthorizationResult.InsufficientRights)
                {
                    insufficientRights += " Missing rights: " + string.Join(", ", notAuthorizedMessage.MissingRights);
                }

                throw new NotAuthorizedException(insufficientRights, messageId, notAuthorizedMessage.Result, notAuthorizedMessage.MissingRights);
            }

            // Any reply that is neither a ticket list nor a not-authorized message is reported as
            // an unknown type.
            logger.LogError(logTag + " The response received is of an unknown type.");
            throw new IcqlClientException($"The response received for message '{messageId}' is of an unknown type.");
        }

        /// <summary>
        /// Wraps an ICQL text in a publish command for the given router and routing key. A null
        /// message throws ArgumentNullException, and messageId must have a value because it is read
        /// through Value.
        /// </summary>
        private static MsgCommand_Publish CreatePublishMessage(string message, string virtualRouter, string routingKey, Guid? messageId, string[] tagging, int timeout, int version, string[] patterns)
        {
            if (message == null)
            {
                throw new ArgumentNullException(nameof(message));
            }

            string tag = "ICQL";
            // Extra tags are joined after the base tag with "|", so tagging {"a","b"} gives
            // "ICQL|a|b" and a null array gives "ICQL".
            if (tagging != null)
            {
                tag = tag + "|" + string.Join("|", tagging);
            }

            MsgCommand_Publish sicsMessage = new MsgCommand_Publish
            {
                Id = messageId.Value,
                ExchangeType = ExchangeTypes.Undefined,
                VirtualRouter = virtualRouter,
                Routing_Key = routingKey,
                Tag = tag
            };

            // Log-ignore spans are set only when the body parses as XML against the patterns.
            // Otherwise the message is sent without them.
            if (SicsMessageHelper.TryParseXml(message, patterns, out List<LogIgnoreBodySpan> spans))
            {
                sicsMessage.LogIgnoreBodySpans = spans.ToArray();
            }

            sicsMessage.BodyFromString(message);
            return sicsMessage;
        }
    }
}
