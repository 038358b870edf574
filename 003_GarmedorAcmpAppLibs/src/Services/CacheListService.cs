/*
 * Tracks which item kinds have cached lists, the data version each cache last saw, and callbacks
 * to run when the server reports a different version. Callers Register one or more invalidation
 * callbacks per kind, call Update after loading data, and call Validate to ask the server for the
 * current versions of all registered kinds in one request. After a successful check, further
 * Validate calls within five seconds return Ok without contacting the server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Garmedor.Acmp.App.Interfaces;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Acmp.PublicApi.Messages;

namespace Garmedor.Acmp.App.Libs.Services
{
	public class CacheListService : ICacheListService
	{
		private readonly IAcmpService acmpService;
		private readonly int burstTimeoutSeconds = 5;

		/// <summary>
		/// Keyed by item kind; the tuple holds the last known version and every callback registered
		/// for that kind.
		/// </summary>
		private Dictionary<Guid, (Guid version, List<Action> invalidate)> caches = new Dictionary<Guid, (Guid version, List<Action> invalidate)>();

		private DateTime lastResponse = DateTime.MinValue;

		public CacheListService( IAcmpService acmpService ) => this.acmpService = acmpService;

		public void Register( Guid acmpItemKind, Action onInvalid )
		{
			var invalidators = new List<Action>();
			if( this.caches.ContainsKey( acmpItemKind ) )
				invalidators = this.caches[ acmpItemKind ].invalidate;

			invalidators.Add( onInvalid );
			// Registering resets the stored version to Guid.Empty, so the next Validate treats any
			// non-empty server version as changed and fires all callbacks for this kind.
			this.caches[ acmpItemKind ] = (Guid.Empty, invalidators);
		}

		/// <summary>
		/// Throws KeyNotFoundException for a kind that was never registered, since the existing
		/// callback list is read through the indexer.
		/// </summary>
		public void Update( Guid acmpItemKind, Guid newDataVersion ) => this.caches[ acmpItemKind ] = (newDataVersion, this.caches[ acmpItemKind ].invalidate);

		public async Task<ErrorCode> Validate()
		{
			// Example: if lastResponse is 10:00:00, a call at 10:00:03 is 3 seconds later, below
			// 5, so it returns Ok without a request. lastResponse starts at MinValue, so the first
			// call always reaches the server.
			if( ( DateTime.Now.Subtract( this.lastResponse ).TotalSeconds < this.burstTimeoutSeconds ) )
				return ErrorCode.Ok;

			var request = new TGetDataVersionsRequest_V1 {
				Keys = this.caches.Keys.Select( x => (AcmpGuid)x ).ToList()
			};

			var topResponse = await this.acmpService.PublishAsync<TGetDataVersionsResponse_V1>( request ).ConfigureAwait( false );
			ErrorCode errorCode = !topResponse.IsValidResponse ? topResponse.AppErrorCode : topResponse.Response.AcmpErrorCode;

			if( errorCode.IsSuccessful )
			{
				foreach( var dataVersion in topResponse.Response.DataVersions )
				{
					// Versions for unregistered kinds are ignored. The stored version is not
					// changed here, so the callbacks keep firing on each check until Update
					// records the new version.
					if( this.caches.TryGetValue( dataVersion.Key, out var item ) && ( item.version != dataVersion.Version ) )
					{
						foreach( var invalidate in item.invalidate )
							invalidate();
					}
				}

				// Only a successful check starts the five-second window; after a failure the next
				// call retries at once.
				this.lastResponse = DateTime.Now;
			}

			return errorCode;
		}
	}
}
