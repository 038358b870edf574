namespace Garmedor.Acmp.App.Libs.Interfaces
{
	/// <summary>
	/// Data stores and search handlers from one provider.
	/// </summary>
	public interface IDataStoreAndSearchProvider : IDataStoreProvider, ISearchHandlerProvider
	{
	}
}
