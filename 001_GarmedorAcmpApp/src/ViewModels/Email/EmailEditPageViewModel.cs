/*
 * Email edit view model with no members of its own; its constructor only passes the resolver scope
 * to the base class.
 */
using Garmedor.Acmp.App.Ioc;
using Garmedor.Acmp.App.Resources;
using Garmedor.Xamarin.Mvvm.PickData;
using Prism;
using Prism.Navigation;

namespace Garmedor.Acmp.App.ViewModels.Email
{
	public class EmailEditPageViewModel : ViewModelBase
	{
		public EmailEditPageViewModel(IDependencyResolverScope dependencyResolver) : base(dependencyResolver)
		{
		}
	}
}
