/*
 * Loads application settings from the ACMP service and keeps them as properties for later readers.
 * LoadAsync sends one settings request and takes its error code from either the transport layer or
 * the service's reply. The asset states, currency code and auto-numbering flag are replaced only
 * when that code is successful. A failed load therefore leaves earlier values in place, or nulls
 * if no load has succeeded yet.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Garmedor.Acmp.App.Interfaces;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Acmp.PublicApi.Messages;
using Garmedor.Logging;

namespace Garmedor.Acmp.App.Libs.Services
{
	public class AcmpSettingsProvider : IAcmpSettingsProvider
	{
		private ILogger logger;
		private IAcmpService acmpService;

		public string CurrencyCode { get; private set; }

		public IList<AssetState> AssetStates { get; private set; }

		public bool AutoGenerateInventoryNumber { get; private set; }

		public AcmpSettingsProvider( ILogger logger, IAcmpService acmpService )
		{
			this.logger = logger;
			this.acmpService = acmpService;
		}

		public async Task<ErrorCode> LoadAsync( CancellationToken cancellationToken = default(CancellationToken) )
		{
			using( this.logger.TrackMethod() )
			{
				var response = await this.acmpService.PublishAsync<TGetAcmpAppSettingsResponse_V1>( new TGetAcmpAppSettingsRequest_V1(), cancellationToken ).ConfigureAwait( false );

				// If the response is not valid, the app-level error is used and Response is never
				// read; otherwise the service's own error code decides success.
				ErrorCode errorCode = ( !response.IsValidResponse ) ? response.AppErrorCode : response.Response.AcmpErrorCode;

				if( errorCode.IsSuccessful )
				{
					// A new list is built on each successful load instead of clearing the old one,
					// so anyone holding the previous list keeps it unchanged.
					this.AssetStates = new List<AssetState>();

					foreach( var assetState in response.Response.AssetStates )
					{
						this.AssetStates.Add( (AssetState)assetState );
					}

					this.CurrencyCode = response.Response.CurrencyCode;
					this.AutoGenerateInventoryNumber = response.Response.AutoGenerateInventoryNumber;
				}
				return errorCode;
			}
		}

	}
}
