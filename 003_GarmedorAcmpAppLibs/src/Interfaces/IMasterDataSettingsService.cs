/*
 * Exposes master data settings and whether they have been loaded.
 */
using Garmedor.Acmp.App.Libs.Services.MasterData;

namespace Garmedor.Acmp.App.Libs.Interfaces
{
	public interface IMasterDataSettingsService
	{
		bool IsLoaded { get; }
		MasterDataSettings MasterDataSettings { get; }
	}
}
