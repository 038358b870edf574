/*
 * Defines a connection to the ACMP server. Callers log in with either kind of credential or
 * reconnect, publish typed requests and get typed responses, send raw HTTP through a proxy, and
 * close or log out. Each login or reconnect returns an AppErrorCode, and IsConnected, SicsVersion
 * and AcmpServerInfo describe the current connection.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Garmedor.Acmp.App.Libs.Models;
using Garmedor.Acmp.PublicApi.Messages;

namespace Garmedor.Acmp.App.Interfaces
{
	public interface IAcmpService
	{
		bool IsConnected { get; }

		Task<AppErrorCode> LogInAsync(AcmpLoginContext loginData, CancellationToken cancellationToken = default);
		Task<AppErrorCode> LogInAsync(DomainLoginContext loginData, CancellationToken cancellationToken = default);
		Task<AppErrorCode> Reconnect(CancellationToken cancellationToken = default);
		/// <summary>
		/// TResponse must derive from PublicApiResponse and have a parameterless constructor,
		/// because of the new() constraint.
		/// </summary>
		Task<AppPublicApiResponse<TResponse>> PublishAsync<TResponse>(PublicApiRequest request, CancellationToken cancellationToken = default) where TResponse : PublicApiResponse, new();
		Task CloseAsync();
		void LogOut(string token);

		bool IsEndpointValid(string hostName, int port);
		void DeleteCurrentCaCertificate();
		/// <summary>
		/// With the default ResponseContentRead, the task completes only after the whole body is
		/// buffered; ResponseHeadersRead lets the caller stream the body.
		/// </summary>
		Task<HttpResponseMessage> SendHttpProxyAsync(HttpRequestMessage httpRequest, HttpCompletionOption httpCompletionOption = HttpCompletionOption.ResponseContentRead, CancellationToken cancellationToken = default);

		Version SicsVersion { get; }
		AcmpServerInfo AcmpServerInfo { get; }
	}
}
