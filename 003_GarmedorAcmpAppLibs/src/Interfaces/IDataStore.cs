namespace Garmedor.Acmp.App.Libs.Interfaces
{
	/// <summary>
	/// Marker of every data store; DataStoreProvider keeps the stores under it and casts them to
	/// the requested interface on lookup.
	/// </summary>
	public interface IDataStore
	{
	}
}
