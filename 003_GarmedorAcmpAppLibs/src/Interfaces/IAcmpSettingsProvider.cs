using System.Collections.Generic;
using Garmedor.Acmp.App.Libs.Constants;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Libs.Services.PublicApiSchema.Schemas;
using Garmedor.Acmp.App.Libs.Services.ViewSets;
using Garmedor.Acmp.App.Libs.Services.ViewSets.ViewSet;
using Garmedor.Acmp.App.Libs.Services.ViewSets.ViewSet.Elements;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.Data.ACMPData;
using Garmedor.Acmp.PublicApi.Messages;
using Garmedor.Acmp.PublicApi.Messages.Common;
using Garmedor.Acmp.PublicApi.Messages.Discovery;
using Garmedor.Acmp.PublicApi.Messages.REST;
using Garmedor.Sis.Sics.Icql.SyntaxTree.Expressions;
using Garmedor.Xamarin.Utils;

namespace Garmedor.Acmp.App.Libs.Interfaces
{
	/// <summary>
	/// Settings from the server that are loaded through IProvider.LoadAsync; read them only after
	/// the load has succeeded.
	/// </summary>
	public interface IAcmpSettingsProvider : IProvider
	{
		string CurrencyCode { get; }
		bool AutoGenerateInventoryNumber { get; }
		/// <summary>
		/// The asset states the server offers, used wherever an asset's state is chosen.
		/// </summary>
		IList<AssetState> AssetStates { get; }
	}
}
