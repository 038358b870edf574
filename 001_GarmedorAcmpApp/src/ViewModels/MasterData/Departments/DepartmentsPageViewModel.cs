/*
 * Backs the hierarchical department list: tapping a row opens that department's details page, and
 * add and delete are offered only when the server supports SaveDepartments and DeleteDepartments
 * in version 1. Adding also checks the user's add right first. The list refreshes itself whenever
 * a department is added, changed or deleted on another page.
 */
using Garmedor.Acmp.App.Events;
using Garmedor.Acmp.App.Libs;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Xamarin.DeviceServices;
using Garmedor.Acmp.Data;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using System;
using System.Threading.Tasks;

namespace Garmedor.Acmp.App.ViewModels.MasterData.Departments
{
	public class DepartmentsPageViewModel : HierarchicalMasterDataViewModel<DepartmentInfo, Department>
	{
		private readonly IRightGuard rightGuard;

		public DepartmentsPageViewModel(INavigationService navigationService,
			IHardwareNavigation hardwareNavigation,
			IRightGuard rightGuard,
			IEventAggregator eventAggregator,
			HierarchicalMasterDataViewModelOptions<DepartmentInfo, Department> options)
			: base(navigationService, hardwareNavigation, options)
		{
			this.rightGuard = rightGuard;
			// The id in the event payload is ignored, and any of the three events triggers a full
			// refresh.
			eventAggregator.GetEvent<DepartmentChangedEvent>().Subscribe(async (_) => await Refresh());
			eventAggregator.GetEvent<DepartmentDeletedEvent>().Subscribe(async (_) => await Refresh());
			eventAggregator.GetEvent<DepartmentAddedEvent>().Subscribe(async (_) => await Refresh());
		}

		protected override async Task OnItemTapped(DepartmentInfo item)

		{
			using (Logger.TrackMethod())
			{
				Logger.LogObject(item, "Tapped Item");
				// The navigation is awaited before the base tap handling runs.
				await NavigateAsync("DepartmentDetails", ("Id", item.Id));
				await base.OnItemTapped(item);
			}
		}

		protected override bool CanExecuteAddItemCommand()
		{
			return CommandVersionService.ContainsCommands((AcmpCommands.SaveDepartments, 1));
		}

		protected override bool CanExecuteDeleteCommand()
		{
			return CommandVersionService.ContainsCommands((AcmpCommands.DeleteDepartments, 1));
		}

		protected override async Task OnAddItem()
		{
			using (Logger.TrackMethod())
			{
				// Without the add right, a dialog is shown and the base OnAddItem is skipped.
				if (!rightGuard.Check(Data.Constants.RightIds.AddRights[typeof(Department)]))
				{
					ShowDialog(TextResources.NoRight);
					return;
				}

				await NavigateAsync("NewDepartment");
				await base.OnAddItem();
			}
		}
	}
}
