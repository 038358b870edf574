/*
 * Defines the form for creating a department, plus the scan and select helpers that write into it;
 * the edit and duplicate pages derive from it. The base class calls OnNew, OnEdit or OnDuplicate
 * to set the title and the event that AfterSave publishes, so one of these must run before any
 * save. Name is checked twice: on each change against the rule from the server's SaveDepartments
 * schema, and on save by Validate, which rejects a blank name.
 */
using Garmedor.Acmp.Data;
using Garmedor.Acmp.App.Events;
using Garmedor.Acmp.App.Extensions;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Libs.Services.PublicApiSchema.Schemas;
using Garmedor.Acmp.App.Libs.Services.PublicApiSchema;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Logging;
using Garmedor.Xamarin.Prism;
using Plugin.Permissions.Abstractions;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Prism.Ioc;
using Xamarin.Forms;
using Prism.Services.Dialogs;
using Xamarin.Essentials;
using Garmedor.Acmp.App.ViewModels.Contexts;
using System.ComponentModel;
using System.Linq.Expressions;
using Garmedor.Utility;
using Garmedor.Acmp.App.Services;
using Garmedor.Acmp.App.Libs;
using Garmedor.Xamarin;

namespace Garmedor.Acmp.App.ViewModels.MasterData.Departments
{
	/// <summary>
	/// Each scan context writes the scanned text straight into one field of the department it was
	/// built for.
	/// </summary>
	public class ScanContexts
	{
		public ScanContext Name { get; }

		public ScanContext Description { get; }

		public ScanContext Abbreviation { get; }

		public ScanContexts(Department department)
		{
			Name = new ScanContext(text => department.Name = text);

			Description = new ScanContext(text => department.Description = text);

			Abbreviation = new ScanContext(text => department.Abbreviation = text);
		}
	}

	public class SelectContexts
	{
		public SelectContext ParentDepartment { get; }

		public SelectContexts(Department department, ILogger logger)
		{
			// Opens the SelectDepartment page and copies the chosen entry's id and name into the
			// parent fields.
			ParentDepartment = new SelectContext(
				department,
				"SelectDepartment",
				data =>
				{
					using (logger.TrackMethod())
					{
						department.ParentId = data.Id;
						department.ParentName = data.Name;
						return Task.CompletedTask;
					}
				});
		}
	}

	public class NewDepartmentPageViewModel : NewItemPageViewModel<DepartmentInfo, Department, SelectContexts, DeleteContexts, ScanContexts>
	{
		/// <summary>
		/// Set by OnNew, OnEdit or OnDuplicate; AfterSave publishes on it, so it stays null until
		/// one of them has run.
		/// </summary>
		private PubSubEvent<Guid> publishEvent;

		public ICommand ShowMembersCommand { get; }

		public ICommand ShowContactPersonsCommand { get; }

		public bool IsNewMemberlistAvailable { get; private set; }

		public string Name
		{
			get => Item?.Name;
			set
			{
				// Only a different value is written and announced.
				if (Item?.Name != value)
				{
					Item.Name = value;
					RaisePropertyChanged();
				}
			}
		}

		public NewDepartmentPageViewModel(
			 INavigationService navigationService,
			 DetailsViewModelOptions<DepartmentInfo, Department> options,
			 IEventAggregator eventAggregator,
			 IAcmpSettingsProvider acmpSettings,
			 IBasePropertyValidator propertyValidator,
			 IPermissions permissionService,
			 IAcmpSchemaService acmpSchemaService
			 ) : base(navigationService, options, eventAggregator, acmpSettings, propertyValidator, permissionService, acmpSchemaService)
		{
			// The name rule comes from the server schema SaveDepartments_V1. If the schema or
			// element is missing, predicate is null and the validator treats the name as valid.
			var predicate = (AcmpSchemaService.GetSchema<SaveDepartmentsSchema>("SaveDepartments_V1") as PublicApiSchema)?.GetApiSchemaElement<string>(nameof(Name))?.GetValidationPredicate();
			propertyValidator.Register(nameof(Name), value =>
			{
				// An Ok result or a missing predicate yields null, which means no error; any other
				// code becomes its localized message.
				var result = predicate?.Invoke((string)value) ?? SchemaErrorCode.Ok;

				return (result == SchemaErrorCode.Ok ? null : result.ToLocalizedString());
			});

			ShowMembersCommand = new DelegateCommand(async () =>
			{
				// This is the same member and contact page the details page opens, but here it is
				// opened with EditMode true.
				await NavigateAsync("SelectMembersOrContacts", ("Item", Item), ("ItemKind", "Members"), ("EditMode", true));
			});

			ShowContactPersonsCommand = new DelegateCommand(async () =>
			{
				await NavigateAsync("SelectMembersOrContacts", ("Item", Item), ("ItemKind", "ContactPersons"), ("EditMode", true));
			});
		}

		/// <summary>
		/// Each access builds new context objects bound to the current Item.
		/// </summary>
		protected override SelectContexts InternalSelectContext => new SelectContexts(Item, Logger);

		protected override DeleteContexts InternalDeleteContext => new DeleteContexts(Item);

		protected override ScanContexts InternalScanContext => new ScanContexts(Item);

		public override void OnNavigatedTo(INavigationParameters parameters)
		{
			using (Logger.TrackMethod())
			{
				Logger.LogObject(parameters, "Navigating to");

				base.OnNavigatedTo(parameters);

				// The new member list on this form requires version 2 of SaveDepartments.
				IsNewMemberlistAvailable = CommandVersionService.ContainsCommands((AcmpCommands.SaveDepartments, 2));
				RaisePropertyChanged(nameof(IsNewMemberlistAvailable));
			}
		}

		protected override async Task OnNew()
		{
			Title = TextResources.NewDepartment;
			publishEvent = EventAggregator.GetEvent<DepartmentAddedEvent>();
			await Task.CompletedTask;
		}

		protected override Task OnEdit()
		{
			Title = TextResources.EditDepartment;
			publishEvent = EventAggregator.GetEvent<DepartmentChangedEvent>();
			return Task.CompletedTask;
		}

		protected override Task OnDuplicate()
		{
			Title = TextResources.CopyDepartment;
			// A duplicate announces a changed event, not an added one.
			publishEvent = EventAggregator.GetEvent<DepartmentChangedEvent>();
			return Task.CompletedTask;
		}

		protected override async Task OnDetailsLoaded()
		{
			await base.OnDetailsLoaded();
			// Name wraps Item, so the binding must be told to read it again once the item has
			// loaded.
			RaisePropertyChanged(nameof(Name));
		}

		protected override void AfterSave()
		{
			publishEvent.Publish(Item.Id);
		}

		protected override bool Validate()
		{
			// Whitespace-only names such as "  " fail too; the form switches back to tab 0 and the
			// save is refused.
			if (string.IsNullOrWhiteSpace(Item.Name))
			{
				ShowDialog(TextResources.MandatoryFieldsNotFilled_Text, TextResources.MandatoryFieldsNotFilled_Title, TextResources.OK);

				SelectedTab = 0;
				return false;
			}

			return true;
		}

	}
}
