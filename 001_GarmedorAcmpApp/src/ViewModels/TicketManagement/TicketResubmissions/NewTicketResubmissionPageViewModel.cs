/*
 * Backs the page for creating or editing a resubmission on a ticket. The date and the time of day
 * are kept apart. The time lives in ExpirationDateTimeSpan and is merged into Item.ExpirationDate
 * only when saving. On save, the Subject rule registered in the constructor is checked, empty
 * texts become empty strings, past dates are refused, and the item is marked Pending. It is then
 * stored wrapped with the ticket id received on navigation, and the page goes back with a Refresh
 * parameter. On navigation, an existing item switches the page to edit mode; otherwise a new item
 * defaults to the next weekday at 9:00.
 */
using Garmedor.Acmp.App.Extensions;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.Data;
using Garmedor.Logging;
using Garmedor.Utility;
using Prism.Commands;
using Prism.Navigation;
using System;
using System.ComponentModel;
using System.Windows.Input;

namespace Garmedor.Acmp.App.ViewModels.TicketManagement.TicketResubmissions
{
    public class NewTicketResubmissionPageViewModel : BaseViewModel, IDataErrorInfo
    {
        /// <summary>
        /// Default time of day, 9 hours after midnight, used for new items and as the initial span.
        /// </summary>
        private static readonly TimeSpan NineHoursTimeSpan = TimeSpan.FromHours(9);
        
        /// <summary>
        /// Holds only the time of day; its date part is ignored because save adds it to
        /// ExpirationDate.Date.
        /// </summary>
        private TimeSpan expirationDateTimeSpan = NineHoursTimeSpan;
        
        private Guid ticketId;
        
        public TimeSpan ExpirationDateTimeSpan
        {
            get
            {
                return this.expirationDateTimeSpan;
            }
            set
            {
                // Writes are dropped while there is no Item, so binding updates before
                // OnNavigatedTo runs have no effect. Item must be assigned before this is set.
                if (this.Item is null)
                {
                    return;
                }
                this.expirationDateTimeSpan = value;
                RaisePropertyChanged(nameof(this.ExpirationDateTimeSpan));

                RaisePropertyChanged(nameof(this.Item));
            }
        }

        public TicketResubmission Item { get; set; }

        public ICommand SaveCommand { get; }

        public IBasePropertyValidator PropertyValidator { get; }

        /// <summary>
        /// Proxies to Item so the validator and bindings see the property by the name registered
        /// for the Subject rule.
        /// </summary>
        public string Subject
        {
            get { return Item?.Subject; }
            set
            {
                if (Item is null)
                {
                    return;
                }
                this.Item.Subject = value;
                RaisePropertyChanged(nameof(this.Subject));
            }
        }
        
        public string Content
        {
            get { return Item?.Content; }
            set
            {
                if (Item is null)
                {
                    return;
                }
                this.Item.Content = value;
                RaisePropertyChanged(nameof(this.Content));
            }
        }

        public string Error => string.Empty;

        /// <summary>
        /// Per-field errors come from the rules registered on PropertyValidator. Only Subject has
        /// one here.
        /// </summary>
        string IDataErrorInfo.this[string columnName] => PropertyValidator.GetErrorMessage(this, columnName);

        public NewTicketResubmissionPageViewModel(INavigationService      navigationService,
                                                  BaseViewModelOptions    options,
                                                  IBasePropertyValidator  propertyValidator) :
        base(navigationService, options)
        {
            SaveCommand = new DelegateCommand(ExecuteSaveCommand);
            PropertyValidator = propertyValidator;
            // The rule returns a message for a null or empty Subject and null, meaning valid,
            // otherwise.
            this.PropertyValidator.Register(nameof(Subject), value =>
                string.IsNullOrEmpty(value?.ToString()) ? TextResources.Error_NoEmptySubject : null);
        }

        private async void ExecuteSaveCommand()
        {
            using (Logger.TrackMethod())
            {
                // Replaces the stored time with the picked span before any check. For example, a
                // stored 15:30 with a 9:00 span becomes 9:00 on the same day, so the past-date
                // check below sees the combined value.
                this.Item.ExpirationDate = this.Item.ExpirationDate.Date.AddTicks(expirationDateTimeSpan.Ticks);

                if (!this.PropertyValidator.Validate(this))
                {
                    ShowDialog(TextResources.MandatoryFieldsNotFilled_Text,
                               TextResources.MandatoryFieldsNotFilled_Title,
                               TextResources.OK);
                    return;
                }
                
                // Validation has already required a Subject; these steps make sure neither text is
                // sent as null.
                if (string.IsNullOrEmpty(Item.Subject))
                {
                    Item.Subject = string.Empty;
                }

                if (string.IsNullOrEmpty(Item.Content))
                {
                    Item.Content = string.Empty;
                }

                // Compared with local DateTime.Now, so a time earlier today is refused as well.
                // Nothing is saved then.
                if (Item.ExpirationDate < DateTime.Now)
                {
                    ShowDialog(TextResources.ResubmissionDateNotInPast, TextResources.Error, TextResources.OK);
                    return;
                }

                Item.Due = DueStatus.Pending;

                var result = await DataStoreProvider.GetDataStore<TicketResubmissionWrapper, ISaveableDataStore<TicketResubmissionWrapper>>()
                                                    .SaveItems(new[]
                                                    {
                                                        new TicketResubmissionWrapper
                                                        {
                                                            // ticketId is the Id navigation parameter, or
                                                            // Guid.Empty if none was passed.
                                                            Id = ticketId,
                                                            Resubmission = Item
                                                        }
                                                    });

                if(result.IsError)
                {
                    Logger.LogError($"Adding resubmission failed. ResultCode: {(int)result}");

                    // Only AppErrorCode and AcmpResultCode errors get a dialog; any other error is
                    // only logged.
                    if (result is AppErrorCode appError)
                    {
                        ShowDialog(appError.ToLocalizedString(), TextResources.Error);
                    }
                    else if (result is AcmpResultCode acmpError)
                    {
                        ShowDialog(acmpError.ToLocalizedString(), TextResources.Error);
                    }
                }
                else
                {
                    await NavigationService.GoBackAsync((NavigationConsts.Parameters.Refresh, null));
                }
            }
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            if (parameters.ContainsKey(NavigationConsts.Parameters.Item))
            {
                Title = TextResources.EditTicketResubmission;

                // A direct cast, so a value of another type under Item throws
                // InvalidCastException.
                Item = (TicketResubmission)parameters[NavigationConsts.Parameters.Item];

                var expirationDate = Item.ExpirationDate;
                // Runs after Item is set, because the setter ignores values while Item is null.
                ExpirationDateTimeSpan = expirationDate.TimeOfDay;

                RaisePropertyChanged(nameof(this.ExpirationDateTimeSpan));
                RaisePropertyChanged(nameof(Subject));
                RaisePropertyChanged(nameof(Content));
            }
            else
            {
                Title = TextResources.NewTicketResubmission;

                Item = new TicketResubmission();
                
                // Tomorrow at 9:00. Example: opened on a Friday, this gives Saturday 9:00, and the
                // +2 branch moves it to Monday 9:00. Opened on a Saturday, it gives Sunday, and +1
                // moves it to Monday.
                Item.ExpirationDate = DateTime.Today.AddDays(1).AddTicks(NineHoursTimeSpan.Ticks);

                // if weekend, set to monday 9 am
                if (Item.ExpirationDate.DayOfWeek == DayOfWeek.Sunday)
                {
                    Item.ExpirationDate = Item.ExpirationDate.AddDays(1);
                }
                else if (Item.ExpirationDate.DayOfWeek == DayOfWeek.Saturday)
                {
                    Item.ExpirationDate = Item.ExpirationDate.AddDays(2);
                }
            }

            if (parameters.ContainsKey(NavigationConsts.Parameters.Id))
            {
                ticketId = (Guid)parameters[NavigationConsts.Parameters.Id];
            }

            RaisePropertyChanged(nameof(Item));
        }
    }
}
