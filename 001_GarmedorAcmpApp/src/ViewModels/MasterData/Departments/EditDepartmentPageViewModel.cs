/*
 * Edits an existing department with the new-department form and its validation, and changes only
 * what happens after a save. AfterSave publishes a changed event with the item's id and does not
 * call the base AfterSave, so the event the base picked in OnNew, OnEdit or OnDuplicate is not
 * used here.
 */
using Garmedor.Acmp.Data;
using Garmedor.Acmp.App.Events;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Xamarin.Prism;
using Garmedor.Xamarin;
using Plugin.Permissions.Abstractions;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using Prism.Ioc;
using Xamarin.Forms;
using Prism.Services.Dialogs;
using Xamarin.Essentials;
using System.Linq.Expressions;
using Garmedor.Acmp.App.Extensions;
using Garmedor.Utility;
using Garmedor.Acmp.App.Services;
using Garmedor.Acmp.App.ViewModels.Contexts;
using Garmedor.Acmp.App.Libs;

namespace Garmedor.Acmp.App.ViewModels.MasterData.Departments
{
    public class EditDepartmentPageViewModel : NewDepartmentPageViewModel
	{
		public EditDepartmentPageViewModel(
			 INavigationService navigationService,
			 DetailsViewModelOptions<DepartmentInfo, Department> options,
			 IEventAggregator eventAggregator,
			 IAcmpSettingsProvider acmpSettings,
			 IBasePropertyValidator propertyValidator,
			 IPermissions permissionService,
			 IAcmpSchemaService acmpSchemaService
			 ) : base(navigationService, options, eventAggregator, acmpSettings, propertyValidator, permissionService, acmpSchemaService)
		{
		}

		protected override void AfterSave()
		{
			// The list and details pages subscribe to this event and reload on it.
			EventAggregator.GetEvent<DepartmentChangedEvent>().Publish(Item.Id);
		}
	}
}
