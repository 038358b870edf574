/*
 * Reuses the new-department form to copy an existing department. After the source is loaded, its
 * id is remembered and replaced with a fresh one. Members and contact persons are emptied before
 * saving, so the copy keeps only the department's own fields. A saved flag, set after a successful
 * save and cleared on error, decides where to navigate next and which id is handed back to the
 * previous page.
 */
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Services.PublicApiSchema.Schemas;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Xamarin.Prism;
using Garmedor.Xamarin;
using Garmedor.Acmp.Data;
using Plugin.Permissions.Abstractions;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Prism.Services.Dialogs;
using Xamarin.Essentials;
using Garmedor.Acmp.App.Extensions;
using Garmedor.Utility;
using Garmedor.Acmp.App.Services;
using Garmedor.Acmp.App.Libs;
using Garmedor.Acmp.App.Events;

namespace Garmedor.Acmp.App.ViewModels.MasterData.Departments
{
	public class DuplicateDepartmentPageViewModel : NewDepartmentPageViewModel
	{
		private Guid oldGuid;
		private bool saved = false;

		public DuplicateDepartmentPageViewModel(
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

		protected override async Task OnDetailsLoaded()
		{
			await base.OnDetailsLoaded();

			oldGuid = Item.Id;
			// Example: source id A is stored in oldGuid, and Item now carries a new id B, which
			// the save and the later navigation use.
			Item.Id = Guid.NewGuid();
		}

		protected override Task<bool> BeforeSave()
		{
			Item.ContactPersons = new List<MasterDataContactLink>();
			Item.Members = new List<ContactInfo>();
			return base.BeforeSave();
		}

		protected override void AfterSave()
		{
			saved = true;
			base.AfterSave();
		}

		protected override void OnError()
		{
			base.OnError();
			saved = false;
		}

		protected override async Task AfterSaveNavigation()
		{
			// Once saved, goes up two levels to the details page with the new id passed as Added;
			// otherwise the base navigation applies.
			if (saved)
			{
				await NavigateAsync("../../DepartmentDetails", ("SelectedTab", SelectedTab), ("Added", Item.Id));
			}
			else
			{
				await base.AfterSaveNavigation();
			}
		}

		public override void OnNavigatedFrom(INavigationParameters parameters)
		{
			if (parameters != null)
			{
				// The previous page receives the copy's id after a save, or the source id if
				// nothing was saved.
				if (saved)
				{
					parameters.Add("Id", Item.Id);
				}
				else
				{
					parameters.Add("Id", oldGuid);
				}
			}

			base.OnNavigatedFrom(parameters);
		}
	}
}
