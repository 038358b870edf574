/*
 * Drives the page for creating or editing one ticket working time, exposing the TicketWorkingTime
 * model to bindings through pass-through properties. OnNavigatedTo decides the mode: a
 * TicketWorkingTimeWrapper under "Item" means edit mode on a clone, while a plain
 * TicketWorkingTime means create mode on a clone. The executor is picked on a separate selection
 * page through a SelectContext whose handler writes back into WorkingTime. ExecuteSave validates
 * the entry. In edit mode it saves the wrapper through a data store and goes back with "Refresh".
 * Otherwise it hands the edited item back to the previous page under "Item".
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Garmedor.Acmp.App.Extensions;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Interfaces.Settings;
using Garmedor.Acmp.App.Libs.Models.Search;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.App.ViewModels.Contexts;
using Garmedor.Acmp.Data;
using Prism.Commands;
using Prism.Common;
using Prism.Navigation;

namespace Garmedor.Acmp.App.ViewModels.TicketManagement.Tickets
{
    public class NewWorkingTimesPageViewModel : BaseViewModel
    {
        #region private fields
        /// <summary>
        /// True only after OnNavigatedTo received a TicketWorkingTimeWrapper; ExecuteSave uses it
        /// to choose between saving here and handing the item back.
        /// </summary>
        private bool isEditMode;

        /// <summary>
        /// Holds the wrapper being edited, or null in create mode; OnNavigatedFrom treats null as
        /// create mode.
        /// </summary>
        private TicketWorkingTimeWrapper workingTimeWrapper;

        /// <summary>
        /// Starts as an empty instance so the pass-through properties and the constructor's
        /// SelectContext have an object before any navigation arrives.
        /// </summary>
        private TicketWorkingTime workingTime = new TicketWorkingTime();
        #endregion

        #region private members
        private readonly IConnectionSettings connectionSettings;
        #endregion

        #region public members

        public bool IsEditMode
        {
            get => isEditMode;
            set => SetProperty(ref isEditMode, value);
        }

        public TicketWorkingTime WorkingTime
        {
            get => workingTime;
            set => SetProperty(ref workingTime, value);
        }

        public string Description
        {
            get => WorkingTime.Description;
            set
            {
                WorkingTime.Description = value;
                RaisePropertyChanged(nameof(Description));
            }
        }

        /// <summary>
        /// Besides Duration itself, the setter notifies all four date and time properties, so bound
        /// controls re-read them after the duration changes.
        /// </summary>
        public long Duration
        {
            get => WorkingTime.Duration;
            set
            {
                WorkingTime.Duration = value;
                RaisePropertyChanged(nameof(Duration));
                RaisePropertyChanged(nameof(StartDate));
                RaisePropertyChanged(nameof(StartTime));
                RaisePropertyChanged(nameof(EndDate));
                RaisePropertyChanged(nameof(EndTime));
            }
        }

        /// <summary>
        /// The setter keeps the date part and replaces only the time of day; for example, a start
        /// of day D 09:00 set to 14:30 becomes day D 14:30.
        /// </summary>
        public TimeSpan StartTime
        {
            get => WorkingTime.StartDate.TimeOfDay;
            set
            {
                WorkingTime.StartDate = WorkingTime.StartDate.Date + value;
                RaisePropertyChanged(nameof(Duration));
            }
        }

        public TimeSpan EndTime
        {
            get => WorkingTime.EndDate.TimeOfDay;
            set
            {
                WorkingTime.EndDate = WorkingTime.EndDate.Date + value;
                RaisePropertyChanged(nameof(Duration));
            }
        }

        /// <summary>
        /// Unlike StartTime, this replaces the whole DateTime, time of day included.
        /// </summary>
        public DateTime StartDate
        {
            get => WorkingTime.StartDate;
            set
            {
                WorkingTime.StartDate = value;
                RaisePropertyChanged(nameof(StartDate));
                RaisePropertyChanged(nameof(Duration));
            }
        }

        public DateTime EndDate
        {
            get => WorkingTime.EndDate;
            set
            {
                WorkingTime.EndDate = value;
                RaisePropertyChanged(nameof(EndDate));
                RaisePropertyChanged(nameof(Duration));
            }
        }

        public ICommand SaveCommand { get; }

        public ICommand SelectExectuorCommand { get; }
        #endregion

        public NewWorkingTimesPageViewModel(INavigationService navigationService,
            IConnectionSettings connectionSettings,
            BaseViewModelOptions options) : base(navigationService, options)
        {
            // The handler reads the WorkingTime property when it runs, so it writes the executor
            // into whichever instance is current at that moment; a result that is not a
            // ContactInfo leaves the executor null because of the "as" cast.
            var context = new SelectContext(
                item: WorkingTime,
                navigationDestination: "SelectUser",
                handlers: async data =>
                {
                    using (Logger.TrackMethod())
                    {
                        WorkingTime.Executor = data as ContactInfo;
                    }

                    await Task.CompletedTask;
                });

            SaveCommand = new DelegateCommand(() => ExecuteSave());

            // The context's own parameters are passed along with the context itself under
            // "SelectContext", so the selection page can call back into the handler.
            SelectExectuorCommand = new DelegateCommand(async () =>
            {
                await NavigationService.NavigateAsync(context.NavigationDestination, context.Parameters.Concat( new []{("SelectContext", (object)context)}).ToArray());
            });

            this.connectionSettings = connectionSettings;
        }

        /// <summary>
        /// This is async void, so exceptions are not returned to the command. The IsBusy check
        /// drops repeated taps while a save is already running. BusyBlock keeps the busy state for
        /// the whole validation, save and navigation.
        /// </summary>
        private async void ExecuteSave()
        {
            using (Logger.TrackMethod())
            {
                if (ActivityState.IsBusy)
                {
                    return;
                }


                using (ActivityState.BusyBlock())
                {
                    // A zero duration is rejected first; if both fields are missing, only the
                    // duration dialog appears.
                    if (Duration == 0)
                    {
                        ShowDialog(TextResources.WorkingTimeDurationCantBeZero,
                            TextResources.MandatoryFieldsNotFilled_Title);
                        return;
                    }

                    if (WorkingTime.Executor == null)
                    {
                        ShowDialog(TextResources.Error_NoEmptyAssignee, TextResources.MandatoryFieldsNotFilled_Title);
                        return;
                    }

                    if (IsEditMode)
                    {
                        var ds = DataStoreProvider.GetDataStore<TicketWorkingTimeWrapper, ISaveableDataStore<TicketWorkingTimeWrapper>>();

                        // The edited clone is put back into the wrapper only at this point, so a
                        // cancelled edit leaves the wrapper's original object untouched.
                        workingTimeWrapper.WorkingTime = WorkingTime;

                        var e = await ds.SaveItems(workingTimeWrapper);

                        // On a failed save the page stays open with the user's input, and no
                        // Refresh is sent back.
                        if (e.IsError)
                        {
                            ShowDialog(e.ToLocalizedString(), TextResources.Error, TextResources.OK);
                            return;
                        }

                        await NavigationService.GoBackAsync(("Refresh", null));
                    }
                    else
                    {
                        // Create mode saves nothing here: the new entry is returned to the calling
                        // page under "Item", along with "PreserveState".
                        await NavigationService.GoBackAsync(("Item", WorkingTime), ("PreserveState", null));
                    }
                }
            }
        }

        #region event

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);

            // When no wrapper is set (create mode), "PreserveState" is added to the outgoing
            // parameters. The ContainsKey check keeps the key from being added a second time when
            // ExecuteSave already supplied it.
            if (workingTimeWrapper == null &&
                !parameters.ContainsKey("PreserveState"))
            {
                parameters.Add("PreserveState", null);
            }
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // Returns from the selection page carry "FromSelect", so neither branch runs and the
            // current edits are kept.
            if (!parameters.ContainsKey("FromSelect") &&
                parameters.TryGetValue("Item", out TicketWorkingTimeWrapper itemWrapper))
            {

                if(itemWrapper != null)
                {
                    IsEditMode = true;
                    workingTimeWrapper = itemWrapper;
                    // Works on a clone so that bindings change a copy; the wrapper's own object is
                    // replaced only in ExecuteSave.
                    WorkingTime = (TicketWorkingTime)workingTimeWrapper.WorkingTime.Clone();
                }

                // A zero duration is treated as a fresh entry. The executor is preset by searching
                // contacts for the last used user name. Only a case-insensitive exact FullName
                // match is taken, and no match yields null.
                if (WorkingTime.Duration == 0)
                {
                    var (e, i) = await SearchHandlerProvider.GetSearchHandler<ContactInfo, TextSearchCriteria>().Search(new TextSearchCriteria { Text = connectionSettings.LastUsedUserName });

                    if(e.IsSuccessful)
                    {
                        var user = i.FirstOrDefault(u => string.Equals(u.FullName, connectionSettings.LastUsedUserName, StringComparison.OrdinalIgnoreCase));
                        WorkingTime.Executor = user;
                    }
                }
            }
            else if (!parameters.ContainsKey("FromSelect") &&
                parameters.TryGetValue("Item", out TicketWorkingTime item))
            {
                workingTimeWrapper = null;
                IsEditMode = false;
                // Create mode also clones the incoming item, so the caller's object changes only
                // when ExecuteSave hands the clone back.
                WorkingTime = (TicketWorkingTime)item.Clone();
            }

            // An empty property name tells bindings that every property may have changed, which
            // refreshes all the pass-through properties after WorkingTime was swapped.
            RaisePropertyChanged(string.Empty);
        }
        #endregion
    }
}
