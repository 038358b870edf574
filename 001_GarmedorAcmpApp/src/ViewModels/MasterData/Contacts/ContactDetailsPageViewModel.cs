/*
 * View model for a contact's details page. The inherited details logic loads the contact and then
 * calls OnDetailsLoaded, which sets the title and builds the custom-field nodes. The class offers
 * commands to edit, duplicate, call, mail, map and open related records, and keeps an assets list
 * filtered to the current contact. It listens on the event aggregator so that the shown contact is
 * reloaded after changes elsewhere and cleared after deletion. Work that should not overlap runs
 * inside ActivityState busy blocks, and most commands are enabled only while ActivityState.IsIdle
 * holds.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using Garmedor.Acmp.App.Events;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Models;
using Garmedor.Acmp.App.Libs.Models.Search;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Models;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.App.Services;
using Garmedor.Acmp.App.ViewModels.Assets;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.Data.Constants;
using Garmedor.Xamarin.DeviceServices;
using Garmedor.Xamarin.Essentials;
using Garmedor.Xamarin.Prism.ControlsGenerator.Nodes.ViewModels;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;

namespace Garmedor.Acmp.App.ViewModels.MasterData.Contacts
{
  public class ContactDetailsPageViewModel : DetailsViewModel<ContactInfo, Contact>
  {
    private readonly IEventAggregator eventAggregator;
    private readonly IMapService mapService;
    private readonly IDialService dialService;
    private readonly IEmailService mailService;
    private readonly IContactCustomFieldService contactCustomFieldService;
    private readonly IMasterDataSettingsService masterDataSettingsService;

    private SubscriptionToken contactDeletedEventToken;
    private SubscriptionToken contactChangedEventToken;

    public AssetsListViewModelBase AssetsList { get; set; }

    /// <summary>
    /// Parsed custom-field nodes from the last successful ProcessCustomFields run. The list is
    /// cleared and refilled each time, so nodes from a previous load never remain.
    /// </summary>
    private readonly List<CustomFieldNode> customFieldNodes = new List<CustomFieldNode>();

    public ObservableCollection<NodeViewModel> CustomFieldsNodes { get; set; } = new ObservableCollection<NodeViewModel>();

    public ContactDetailsPageViewModel
    (
      INavigationService navigationService,
      DetailsViewModelOptions<ContactInfo, Contact> options,
      AssetsListViewModelFactory assetsListViewModelFactory,
      IEventAggregator eventAggregator,
      IMapService mapService,
      IDialService dialService,
      IContactCustomFieldService contactCustomFieldService,
      IMasterDataSettingsService masterDataSettingsService,
      IEmailService mailService)
      : base(navigationService, options)
    {
      this.eventAggregator = eventAggregator;
      this.mapService = mapService;
      this.dialService = dialService;
      this.mailService = mailService;
      this.contactCustomFieldService = contactCustomFieldService;
      this.masterDataSettingsService = masterDataSettingsService;

      // Edit needs both server support for the contact commands and an idle state.
      // ObservesProperty re-evaluates the predicate whenever ActivityState.IsIdle changes.
      EditItemCommand = new DelegateCommand(async () =>
        {
          await ExecuteEditItemCommand();
        },
        () => { return CanExecuteEditItem() && ActivityState.IsIdle; })
      .ObservesProperty(() => ActivityState.IsIdle);

      DuplicateItemCommand = new DelegateCommand(
          async () =>
          {
            await ExecuteDuplicateItemCommand();
          },
          () =>
          {
            return CanExecuteEditItem() && ActivityState.IsIdle;
          })
        .ObservesProperty(() => ActivityState.IsIdle);

      // The call, mail and map commands have no further condition, so ObservesCanExecute binds
      // their enablement directly to ActivityState.IsIdle.
      CallCommand = new DelegateCommand<string>(number =>
      {
        ExecuteCallCommand(number);
      }).ObservesCanExecute(() => ActivityState.IsIdle);

      MailCommand = new DelegateCommand<string>(async mail =>
      {
        await ExecuteMailCommand(mail);
      }).ObservesCanExecute(() => ActivityState.IsIdle);

      MapCommand = new DelegateCommand<Address>(async address =>
      {
        await ExecuteMapCommand(address);
      }).ObservesCanExecute(() => ActivityState.IsIdle);

      ShowCompanyCommand = CreateNavigationCommandWithNullableId("CompanyDetails", null);

      ShowDepartmentCommand = CreateNavigationCommandWithNullableId("DepartmentDetails", null);

      ShowLocationCommand = CreateNavigationCommandWithNullableId("LocationDetails", null);

      ShowCostCenterCommand = CreateNavigationCommandWithNullableId("CostCenterDetails", null);

      // Any asset change reruns the assets list's initialize command, whichever contact the asset
      // belongs to. The lambda reads AssetsList when the event fires, so assigning it later in the
      // constructor is enough.
      eventAggregator.GetEvent<AssetChangedEvent>().Subscribe(_ => AssetsList.InitializeCommand.Execute(null));

      // Deleting the contact on screen clears the shown item; other deletions are ignored.
      contactDeletedEventToken = this.eventAggregator.GetEvent<ContactDeletedEvent>().Subscribe(id =>
      {
        if (Id != null && Id == id)
        {
          Item = null;
          Id = null;
        }
      });

      // A change published for the shown contact reloads its details. Changes to other contacts,
      // or events arriving before an Id is set, are ignored.
      contactChangedEventToken = this.eventAggregator.GetEvent<ContactChangedEvent>().Subscribe(id =>
      {
        if (Id != null && Id == id)
        {
          LoadDetailsCommand.Execute(null);
        }
      });

      // The criteria lambda reads Item?.Id each time the list searches, so results follow the
      // currently loaded contact. ContactId is null until the details have loaded.
      AssetsList =
        assetsListViewModelFactory.Create(() => new AssetSearchCriteria { ContactId = Item?.Id }, ActivityState);

      // Starts on the first tab. A SelectedTab navigation parameter in OnNavigatedTo can replace
      // it.
      SelectedTab = 0;
    }

    private int selectedTab;

    public int SelectedTab
    {
      get { return selectedTab; }
      set { SetProperty(ref selectedTab, value); }
    }

    public ICommand EditItemCommand { get; }
    public ICommand DuplicateItemCommand { get; }
    public ICommand CallCommand { get; }
    public ICommand MailCommand { get; }
    public ICommand MapCommand { get; }
    public ICommand ShowCompanyCommand { get; }
    public ICommand ShowDepartmentCommand { get; }
    public ICommand ShowLocationCommand { get; }
    public ICommand ShowCostCenterCommand { get; }

    /// <summary>
    /// Editing and duplicating are allowed only when CommandVersionService accepts both listed
    /// command/version pairs, GetContact at 1 and SaveContacts at 2.
    /// </summary>
    private bool CanExecuteEditItem()
    {
      return CommandVersionService.ContainsCommands(
        (AcmpCommands.GetContact, 1),
        (AcmpCommands.SaveContacts, 2)
      );
    }

    /// <summary>
    /// Deletion requires a loaded contact that is not a user. With Item null, `null == false` is
    /// false, so the command stays disabled until loading.
    /// </summary>
    protected override bool CanDeleteItemCommand()
    {
      return Item?.IsUser == false &&
             CommandVersionService.ContainsCommands((AcmpCommands.DeleteContacts, 1));
    }

    /// <summary>
    /// The early busy check drops repeated taps. The busy block then keeps the idle-bound commands
    /// disabled while the rights check and navigation run.
    /// </summary>
    private async Task ExecuteDuplicateItemCommand()
    {
      using (Logger.TrackMethod())
      {
        if (ActivityState.IsBusy)
        {
          return;
        }

        using (ActivityState.BusyBlock())
        {
          if (!RightGuard.Check(RightIds.AddRights[typeof(Contact)]))
          {
            ShowDialog(TextResources.NoRight);
            return;
          }

          // The CreateDuplicate flag tells the target page to start a copy of this contact, opened
          // on the same tab.
          await NavigateAsync("DuplicateContact", ("Id", Item.Id),
            ("SelectedTab", SelectedTab), ("CreateDuplicate", true));
        }
      }
    }

    private async Task ProcessCustomFields()
    {
      using (Logger.TrackMethod())
      using (ActivityState.BusyBlock())
      {
        // A null value list means the server sends no custom fields. The method returns before
        // clearing, so previously built nodes stay shown.
        if (Item.SingleFieldValues == null)
        {
          Logger.LogWarning("ACMP Server is outdated. Cannot process custom fields of Contact");
          return;
        }

        customFieldNodes.Clear();

        var newCustomFieldNodes = new ObservableCollection<NodeViewModel>();

        // Each result can carry parsed nodes, an error pair (path, value), or both. A result with
        // an error is logged and shows its own dialog, so several invalid fields produce several
        // dialogs.
        foreach (var parsingResult in contactCustomFieldService.CreateNodes(Item.SingleFieldValues, masterDataSettingsService.MasterDataSettings, false, false, null))
        {
          if (parsingResult.ParsedNodes != null)
            customFieldNodes.Add(parsingResult.ParsedNodes);

          if (parsingResult.Error.Item1 != null || parsingResult.Error.Item2 != null)
          {
            Logger.LogError($"Custom Field Path: '{parsingResult.Error.Item1}'\n Custom Field Value: '{parsingResult.Error.Item2}'");
            ShowDialog(TextResources.NotAllFieldsFormatValid);
          }
        }

        foreach (var node in customFieldNodes.Select(x => x.Node))
        {
          newCustomFieldNodes.Add(node);
        }

        // A new collection replaces the old one rather than being edited in place.
        // CustomFieldsNodes raises no notification itself, so RaisePropertyChanged(null) on the
        // next line tells bindings that every property changed.
        CustomFieldsNodes = newCustomFieldNodes;

        RaisePropertyChanged(null);

        await Task.CompletedTask;
      }
    }

    protected override async Task<bool> ShouldDelete()
    {
      // The name is quoted only when present. For FullName "Service Desk" the placeholder receives
      // "\"Service Desk\"", and for an empty name it receives an empty string.
      return await UserDialogs.ConfirmAsync(
        string.Format(TextResources.ConfirmationNeeded_DeleteItem,
          string.IsNullOrEmpty(Item.FullName) ? string.Empty : $"\"{Item.FullName}\""), TextResources.ConfirmationNeeded,
        TextResources.Yes, TextResources.No);
    }

    /// <summary>
    /// Same flow as duplicating, but checks edit rights and passes no duplicate flag.
    /// </summary>
    private async Task ExecuteEditItemCommand()
    {
      using (Logger.TrackMethod())
      {
        if (ActivityState.IsBusy)
        {
          return;
        }

        using (ActivityState.BusyBlock())
        {
          if (!RightGuard.Check(RightIds.EditRights[typeof(Contact)]))
          {
            ShowDialog(TextResources.NoRight);
            return;
          }

          await NavigateAsync("EditContact", ("Id", Item.Id), ("SelectedTab", SelectedTab));
        }
      }
    }

    private async Task OnFailedConnection()
    {
      await NavigationService.GoBackAsync();
    }

    /// <summary>
    /// Blank or whitespace numbers do nothing. The two exceptions the dial service may raise are
    /// each mapped to their own error dialog.
    /// </summary>
    private void ExecuteCallCommand(string number)
    {
      using (Logger.TrackMethod())
      {
        try
        {
          if (!string.IsNullOrWhiteSpace(number))
          {
            dialService.Open(number);
          }
        }
        catch (InvalidPhoneNumberException ex)
        {
          Logger.LogException(ex, null, Garmedor.Logging.LogEntryLevel.Error);
          ShowDialog(TextResources.Error_InvalidPhoneNumber, TextResources.Error, TextResources.OK);
        }
        catch (NotSupportedException ex)
        {
          Logger.LogException(ex, null, Garmedor.Logging.LogEntryLevel.Error);
          ShowDialog(TextResources.Error_NotSupportedByDevice, TextResources.Error, TextResources.OK);
        }
      }
    }

    private async Task ExecuteMailCommand(string mail)
    {
      using (Logger.TrackMethod())
      {
        try
        {
          if (!string.IsNullOrWhiteSpace(mail))
          {
            // Only the recipient is filled. The first two arguments are passed as null.
            await mailService.ComposeAsync(null, null, new string[] { mail });
          }
        }
        catch (NotSupportedException ex)
        {
          Logger.LogException(ex, null, Garmedor.Logging.LogEntryLevel.Error);
          ShowDialog(TextResources.Error_NotSupportedByDevice, TextResources.Error, TextResources.OK);
        }
      }
    }

    /// <summary>
    /// Any failure while opening the map is logged and shown with the device-not-supported message.
    /// An empty address only logs a warning.
    /// </summary>
    private async Task ExecuteMapCommand(Address address)
    {
      using (Logger.TrackMethod())
      {
        try
        {
          if (!address.IsEmpty())
          {
            Logger.LogObject(address, "Open Address in Map");
            await mapService.ShowInAppAsync(address.Street, address.PostalCode, address.City, address.Country);
          }
          else
          {
            Logger.LogWarning("No Address found");
          }
        }
        catch (Exception ex)
        {
          Logger.LogException(ex, null, Garmedor.Logging.LogEntryLevel.Error);
          ShowDialog(TextResources.Error_NotSupportedByDevice, TextResources.Error, TextResources.OK);
        }
      }
    }

    /// <summary>
    /// The delete command's enablement depends on Item, so it is re-evaluated once the item is
    /// present. Custom fields are built before the base logic continues.
    /// </summary>
    protected override async Task OnDetailsLoaded()
    {
      Title = Item?.FullName;
      DeleteItemCommand.RaiseCanExecuteChanged();

      await ProcessCustomFields();

      await base.OnDetailsLoaded();
    }

    /// <summary>
    /// Declared async void because it overrides a void navigation callback, so callers cannot await
    /// it. Exceptions here are not returned to the caller.
    /// </summary>
    public override async void OnNavigatedTo(INavigationParameters parameters)
    {
      using (Logger.TrackMethod())
      {
        Logger.LogObject(parameters, "Navigating to");

        base.OnNavigatedTo(parameters);

        // Without an Id there is no contact to show, so the page navigates back.
        if (Id == null)
        {
          await NavigationService.GoBackAsync();
        }

        if (parameters["SelectedTab"] != null)
        {
          // The value is cast directly to int, so the SelectedTab parameter must be boxed as an
          // int.
          SelectedTab = (int)parameters["SelectedTab"];
        }

        // Barcode results returned to this page belong to the assets list, so the parameters are
        // forwarded to it.
        if (parameters.TryGetValue("ScanningResult", out object _))
        {
          AssetsList.OnNavigatedTo(parameters);
        }
      }
    }

    protected override void AfterDelete()
    {
      base.AfterDelete();

      // Unsubscribing first stops this instance's own deleted handler from clearing Item and Id
      // when it publishes. The publish then reads Id.Value, which needs Id to be set.
      eventAggregator.GetEvent<ContactDeletedEvent>().Unsubscribe(contactDeletedEventToken);
      eventAggregator.GetEvent<ContactDeletedEvent>().Publish(Id.Value);
    }

    /// <summary>
    /// The finalizer removes the contact-event subscriptions by their tokens. The asset-changed
    /// subscription was made without a token and is not removed here.
    /// </summary>
    ~ContactDetailsPageViewModel()
    {
      eventAggregator.GetEvent<ContactChangedEvent>().Unsubscribe(contactChangedEventToken);
      eventAggregator.GetEvent<ContactDeletedEvent>().Unsubscribe(contactDeletedEventToken);
    }
  }
}
