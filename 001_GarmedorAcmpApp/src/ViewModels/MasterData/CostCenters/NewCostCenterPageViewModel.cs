/*
 * Drives the form for creating, editing or duplicating a cost center on top of the generic
 * new-item view model. The constructor registers a schema-driven validator for the name and builds
 * two commands that open member and contact selection for the current item. The OnNew, OnEdit and
 * OnDuplicate hooks set the page title and the event kind. Name and SelectedPath write straight
 * into Item and raise change notifications. The context properties build per-field select, delete
 * and scan helpers bound to Item. AfterSave announces the saved Id through CostCenterAddedEvent,
 * which subclasses may replace.
 */
using Garmedor.Acmp.Data;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Libs.Services.PublicApiSchema;
using Garmedor.Acmp.App.Libs.Services.PublicApiSchema.Schemas;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.App.Events;
using Garmedor.Acmp.App.Extensions;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.ViewModels.Contexts;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using Plugin.Permissions.Abstractions;
using Garmedor.Utility;
using Plugin.Permissions;

namespace Garmedor.Acmp.App.ViewModels.MasterData.CostCenters
{
    public class NewCostCenterPageViewModel :
        NewItemPageViewModel<CostCenterInfo, CostCenter, SelectContexts, DeleteContexts, ScanContexts>, IDataErrorInfo
    {
        #region Constructor   

        public NewCostCenterPageViewModel(
            INavigationService navigationService,
            DetailsViewModelOptions<CostCenterInfo, CostCenter> options,
            IEventAggregator eventAggregator,
            IAcmpSettingsProvider acmpSettings,
            IBasePropertyValidator propertyValidator,
            IPermissions permissionService,
            IAcmpSchemaService acmpSchemaService) :

            base(navigationService, options, eventAggregator, acmpSettings, propertyValidator, permissionService, acmpSchemaService)
        {
            // The schema supplies the rules for the Name element; the key is passed through
            // unchanged.
            var createCostCenterSchema = acmpSchemaService.GetSchema<SaveAssetsSchema>("SaveAssets_V1");

            // Either lookup can give null, leaving validateName null; the registered validator
            // then treats the name as valid.
            var validateName = createCostCenterSchema?.GetApiSchemaElement<string>(nameof(CostCenterInfo.Name))?.GetValidationPredicate();
            // The validator returns null for a valid name and a localized message otherwise; for
            // example, a predicate result of Ok yields null, and any other code yields its
            // localized text.
            propertyValidator.Register(nameof(CostCenter.Name), value =>
            {
                var error = validateName?.Invoke((string)value) ?? SchemaErrorCode.Ok;
                return error == SchemaErrorCode.Ok ? null : error.ToLocalizedString();
            });

            // The lambda reads Item when the command runs, not when it is built, so it passes the
            // item currently loaded, including one replaced after construction.
            ShowMembersCommand = new DelegateCommand(async () => await NavigateAsync("SelectMembersOrContacts",
                                                                      ("Item", Item),
                                                                      ("ItemKind", "Members"),
                                                                      ("EditMode", true)));

            ShowContactPersonsCommand = new DelegateCommand(async () => await NavigateAsync("SelectMembersOrContacts",
                                                                      ("Item", Item),
                                                                      ("ItemKind", "ContactPersons"),
                                                                     ("EditMode", true)));
        }
        #endregion

        #region Props

        /// <summary>
        /// Each read builds a fresh collection from the captions in costCenterPaths, so bindings
        /// see changes only when the property is read again.
        /// </summary>
        public ObservableCollection<string> CostCenterCaptions
        {
            get { return new ObservableCollection<string>(costCenterPaths.Select(x => x.caption).ToList()); }
        }

        #endregion
        #region Commands 
        public ICommand ShowMembersCommand { get; }

        public ICommand ShowContactPersonsCommand { get; }

        /// <summary>
        /// Has a private setter that raises no notification, which is why OnNavigatedTo raises the
        /// notification by hand after assigning it.
        /// </summary>
        public bool IsNewMemberlistAvailable { get; private set; }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // True only when the command service reports version 2 of SaveCostCenters.
            IsNewMemberlistAvailable = CommandVersionService.ContainsCommands((AcmpCommands.SaveCostCenters, 2));
            RaisePropertyChanged(nameof(IsNewMemberlistAvailable));

        }

        #endregion

        #region AcmpMasterdataViewModelBase-Overrides

        protected override async Task OnNew()
        {
            Title = TextResources.NewCostCenter;
            publishEvent = EventAggregator.GetEvent<CostCenterAddedEvent>();
            await Task.CompletedTask;
        }

        protected override Task OnEdit()
        {
            Title = TextResources.EditCostCenter;
            publishEvent = EventAggregator.GetEvent<CostCenterChangedEvent>();
            return Task.CompletedTask;
        }

        protected override Task OnDuplicate()
        {
            Title = TextResources.CopyCostCenter;

            publishEvent = EventAggregator.GetEvent<CostCenterChangedEvent>();

            return Task.CompletedTask;
        }

        /// <summary>
        /// Notifies Name after loading so bindings show the loaded item's name, since the item is
        /// filled without going through the Name setter.
        /// </summary>
        protected override async Task OnDetailsLoaded()
        {
            await base.OnDetailsLoaded();
            RaisePropertyChanged(nameof(Name));
        }

        #endregion

        #region Properties
        /// <summary>
        /// List of the cost center paths
        /// </summary>
        ObservableCollection<(string caption, Guid? guid)> costCenterPaths = new ObservableCollection<(string caption, Guid? guid)>();


        /// <summary>
        /// Shows an empty Path as the localized main-level caption; a null Item yields null.
        /// </summary>
        public string SelectedPath
        {
            get => Item?.Path == string.Empty ? TextResources.MainLevel : Item?.Path;
            set
            {
                if (value != null)
                {
                    if (value != Item?.Path)
                    {
                        // Choosing the main level stores an empty path and clears the parent,
                        // which matches how the getter maps an empty path back to that caption.
                        if (value == TextResources.MainLevel)
                        {
                            Item.Path = string.Empty;

                            Item.ParentId = null;
                        }
                        else
                        {
                            Item.Path = value;
                            // The parent is found by caption; if no caption matches,
                            // FirstOrDefault gives the default tuple, so ParentId becomes null
                            // while Path still holds the chosen text.
                            Item.ParentId = costCenterPaths.FirstOrDefault(c => c.caption == value).guid;
                        }

                        RaisePropertyChanged();
                    }
                }
            }
        }


        /// <summary>
        /// Raises the notification only when the value differs, which avoids redundant change
        /// events on rebinding.
        /// </summary>
        public string Name
        {
            get => Item?.Name;
            set
            {
                if (Item?.Name != value)
                {
                    Item.Name = value;
                    RaisePropertyChanged();
                }
            }
        }


        #endregion

        #region override Context

        /// <summary>
        /// Each read creates a new context bound to the current Item, so replacing Item is picked
        /// up on the next access.
        /// </summary>
        protected override SelectContexts InternalSelectContext => new SelectContexts(Item, Logger);

        protected override DeleteContexts InternalDeleteContext => new DeleteContexts(Item);

        protected override ScanContexts InternalScanContext => new ScanContexts(Item);

        #endregion

        #region Save

        private PubSubEvent<Guid> publishEvent;

        /// <summary>
        /// Publishes CostCenterAddedEvent with the saved Id without calling base.AfterSave; the
        /// edit view model overrides this with a changed event.
        /// </summary>
        protected override void AfterSave()
        {
            EventAggregator.GetEvent<CostCenterAddedEvent>().Publish(Item.Id);
        }

        #endregion
    }
}
