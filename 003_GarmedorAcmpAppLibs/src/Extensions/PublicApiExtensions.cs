/*
 * Sends a public API request through the service and reduces the answer to one ErrorCode: the
 * app-side code when the response is invalid, otherwise the code the server put in its response.
 * Delete and save only log that code and return it. The get methods hand a successful response to
 * a caller-supplied conversion delegate and return its result with the code. Where the conversion
 * returns its own code, an error there replaces the server's code. Whenever an error is returned,
 * the item part is default or null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Garmedor.Acmp.App.Interfaces;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.PublicApi.Messages;
using Garmedor.Logging;

namespace Garmedor.Acmp.App.Libs.Extensions
{
	public static class PublicApiExtensions
	{
		#region ' Interface '
		/// <summary>
		/// Delets the referenced list of items, returns the ErrorCode
		/// </summary>
		public static async Task<ErrorCode> DeleteItemsAsync<TItemResponse, TInfo>( this IAcmpService acmpService, PublicApiRequest request, TInfo[] items, ILogger logger )
			where TItemResponse : PublicApiResponse, new()
			where TInfo : AcmpData
		{
			// items is used only for log text, so its ids are not sent from here. items must not
			// be null, because the Select would throw.
			logger.LogInformation( "Deleting '" + typeof( TInfo ).Name + "' items '" + string.Join( ", ", items.Select( x => x.Id ) ) + "' from Server" );

			using ( logger.TrackMethod() )
			{
				var response = await acmpService.PublishAsync<TItemResponse>( request ).ConfigureAwait( false );

				// Response is read only when the response is valid; otherwise the app-side code is
				// returned.
				ErrorCode errorCode = !response.IsValidResponse ? response.AppErrorCode : response.Response.AcmpErrorCode;

				if ( errorCode.IsError )
				{
					logger.LogError( $"'{typeof( TInfo ).Name}' items '{string.Join( ", ", items.Select( x => x.Id ) )}' could not be deleted. Error code was {errorCode.Value}" );
				}

				return errorCode;
			}
		}

		/// <summary>
		/// Saves the referenced list of items, returns the ErrorCode
		/// </summary>
		public static async Task<ErrorCode> SaveItemsAsync<TItemResponse, TInfo>( this IAcmpService acmpService, PublicApiRequest request, TInfo[] items, ILogger logger )
			where TItemResponse : PublicApiResponse, new()
			where TInfo : AcmpData
		{
			// Logged before TrackMethod, so this line comes ahead of the tracked entry in the log.
			logger.LogInformation( "Saving '" + typeof( TInfo ).Name + "' items '" + string.Join( ", ", items.Select( x => x.Id ) ) + "' to Server" );

			using (logger.TrackMethod())
			{
				AppPublicApiResponse<TItemResponse> response = await acmpService.PublishAsync<TItemResponse>(request).ConfigureAwait(false);

				ErrorCode errorCode = !response.IsValidResponse ? response.AppErrorCode : response.Response.AcmpErrorCode;

				if (errorCode.IsError)
				{
					logger.LogError($"'{typeof(TInfo).Name}' items '{string.Join(", ", items.Select(x => x.Id))}' could not be saved. Error code was {errorCode.Value}");
				}

				return errorCode;
			}
		}

		/// <summary>
		/// Retrieves a single item
		/// </summary>
		public static async Task<(ErrorCode, T)> GetItemAsync<TItemResponse, T>(this IAcmpService acmpService, PublicApiRequest request, Guid item, ILogger logger, Func<Guid, TItemResponse, Task<T>> onGetItemAsync)
			where TItemResponse : PublicApiResponse, new()
			where T : AcmpData
		{
			using (logger.TrackMethod())
			{
				// item is used for logging and is passed on to the conversion delegate.
				logger.LogInformation($"Getting '{typeof(T).Name}' item '{item}' from Server");

				AppPublicApiResponse<TItemResponse> response = await acmpService.PublishAsync<TItemResponse>(request).ConfigureAwait(false);

				ErrorCode errorCode = !response.IsValidResponse ? response.AppErrorCode : response.Response.AcmpErrorCode;

				if (errorCode.IsError)
				{
					logger.LogWarning($"Could not get '{typeof(T).Name}' item {item}. Error code was {errorCode.Value}");
					return (errorCode, default(T));
				}

				var result = errorCode;
				// The conversion runs only after a success code. Its result is returned paired
				// with the server's code, even when the result is null.
				var items = await onGetItemAsync(item, response.Response).ConfigureAwait(false);
				return (result, items);
			}
		}

		/// <summary>
		/// Retrieves a single item
		/// </summary>
		public static async Task<(ErrorCode, T)> GetItemAsync<TItemResponse, T>(this IAcmpService acmpService, PublicApiRequest request, Guid item, ILogger logger, Func<Guid, TItemResponse, Task<(ErrorCode, T)>> onGetItemAsync)
			where TItemResponse : PublicApiResponse, new()
			where T : AcmpData
		{
			using (logger.TrackMethod())
			{
				logger.LogInformation($"Getting '{typeof(T).Name}' item '{item}' from Server");

				AppPublicApiResponse<TItemResponse> response = await acmpService.PublishAsync<TItemResponse>(request).ConfigureAwait(false);

				ErrorCode errorCode = !response.IsValidResponse ? response.AppErrorCode : response.Response.AcmpErrorCode;

				if (errorCode.IsError)
				{
					logger.LogWarning($"Could not get '{typeof(T).Name}' item {item}. Error code was {errorCode.Value}");
					return (errorCode, default(T));
				}

				(ErrorCode, T) result = await onGetItemAsync(item, response.Response).ConfigureAwait(false);
				// A conversion error overrides the server's success code and discards whatever
				// item the conversion produced.
				if (result.Item1.IsError)
				{
					return (result.Item1, default(T));
				}

				// On success the server's code is returned rather than the conversion's.
				return (errorCode, result.Item2);
			}
		}

		/// <summary>
		/// retrieves a list of items
		/// </summary>
		public static async Task<(ErrorCode, IEnumerable<TInfo>)> GetItemsAsync<TItemResponse, TInfo>(this IAcmpService acmpService, PublicApiRequest request, Func<TItemResponse, Task<(ErrorCode, IEnumerable<TInfo>)>> onGetItems, ILogger logger)
			where TItemResponse : PublicApiResponse, new()
			where TInfo : AcmpData
		{
			using (logger.TrackMethod())
			{
				AppPublicApiResponse<TItemResponse> response = await acmpService.PublishAsync<TItemResponse>(request).ConfigureAwait(false);

				ErrorCode errorCode = !response.IsValidResponse ? response.AppErrorCode : response.Response.AcmpErrorCode;

				if (errorCode.IsError)
				{
					logger.LogError($"Could not get '{typeof(TInfo).FullName}' items. Error code was {errorCode.Value}");
					// On error the list is null, not empty, so callers must check the code before
					// enumerating.
					return (errorCode, null);
				}

				(ErrorCode, IEnumerable<TInfo>) result = await onGetItems(response.Response).ConfigureAwait(false);
				if (result.Item1.IsError)
				{
					return (result.Item1, null);
				}

				IEnumerable<TInfo> items = result.Item2;
				// Count() enumerates the sequence for this log line, so a lazy sequence from
				// onGetItems is evaluated here and again by the caller. Item2 must not be null
				// when the code is not an error.
				logger.LogInformation($"Received {items.Count()} '{typeof(TInfo).FullName}' items from Server");
				return (result: errorCode, items: items);
			}
		}
		#endregion
	}
}
