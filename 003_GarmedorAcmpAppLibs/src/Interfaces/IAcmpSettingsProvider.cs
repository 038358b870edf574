/*
 * Exposes server settings: a currency code, whether inventory numbers are generated automatically,
 * and the list of asset states, alongside the LoadAsync it inherits from IProvider.
 */
using System.Collections.Generic;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Libs.Services.PublicApiSchema.Schemas;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.PublicApi.Messages;

namespace Garmedor.Acmp.App.Libs.Interfaces
{
	public interface IAcmpSettingsProvider : IProvider
	{
		string CurrencyCode { get; }
		bool AutoGenerateInventoryNumber { get; }
		IList<AssetState> AssetStates { get; }
	}
}
