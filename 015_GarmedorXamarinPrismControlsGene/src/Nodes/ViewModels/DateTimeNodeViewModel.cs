/*
 * Date-and-time node that keeps the date and the time of day in separate properties and rebuilds
 * Value from them. Setting Date fills in a midnight time if none is set, and both setters mark the
 * node modified. Delete clears both parts, Require makes Date mandatory through the property
 * validator, and parsed text is normalized to UTC.
 */
using Garmedor.Utility;
using Garmedor.Xamarin.Prism.ControlsGenerator.Interfaces;
using Garmedor.Xamarin.Prism.Resources;
using Prism.Commands;
using System;
using System.Globalization;
using System.Windows.Input;

namespace Garmedor.Xamarin.Prism.ControlsGenerator.Nodes.ViewModels
{
    public class DateTimeNodeViewModel : ValueNodeViewModel<DateTime?>, INodeRequired
    {
        private DateTime? date;
        private TimeSpan? time;

        public ICommand DeleteCommand { get; }

        public string ChooseText
        {
            get
            {
                return TextResources.Choose;
            }
        }

        /// <summary>
        /// True only while the node is editable and a date is chosen. When IsEditable is false,
        /// both this and IsEditableAndNotSet are false.
        /// </summary>
        public bool IsSet
        {
            get
            {

                return IsEditable && date.HasValue;
            }
        }

        public bool IsEditableAndNotSet
        {
            get
            {
                return IsEditable && !IsSet;
            }
        }

        public DateTimeNodeViewModel(IBasePropertyValidator propertyValidator, bool optionalInput) : base(propertyValidator, optionalInput)
        {
            DeleteCommand = new DelegateCommand(() => ExecuteDeleteCommand());
        }


        public override void Require()
        {
            // The check reads Date, not Value, so only a missing date fails validation; a missing
            // time never does.
            PropertyValidator.Register("Date", (_) => Date.HasValue, TextResources.Mandatory);
        }

        public override DateTime? Value
        {
            get
            {
                if (Date != null)
                {
                    // Only the calendar date of Date is used, plus Time or zero. For example, a
                    // Date carrying 14:30 with Time 09:15 yields that day at 09:15.
                    return Date.Value.Date.Add(Time ?? default);
                }

                return null;
            }
        }

        public string StringValue
        {
            get
            {
                if (!date.HasValue)
                {
                    return "-";
                }
                return Value.ToString();
            }
        }

        public DateTime? Date
        {
            get
            {
                return date;
            }
            set
            {
                // IsSet and IsEditableAndNotSet depend on date, so they are raised by hand after
                // SetProperty.
                SetProperty(ref date, value);
                RaisePropertyChanged(nameof(IsEditableAndNotSet));
                RaisePropertyChanged(nameof(IsSet));
                // A first date with no time gets midnight so that Value has a definite time. The
                // explicit Time notification repeats the one SetProperty in the Time setter
                // already raises.
                if (!Time.HasValue)
                {
                    Time = TimeSpan.FromTicks(0);
                    RaisePropertyChanged(nameof(Time));
                }
                IsModified = true;
            }
        }

        public TimeSpan? Time
        {
            get
            {
                return time;
            }

            set
            {
                SetProperty(ref time, value);
                IsModified = true;
            }
        }

        private void ExecuteDeleteCommand()
        {
            // Date is cleared first; if Time were null, this step would reset it to midnight. Time
            // is cleared afterwards so both end up empty.
            Date = null;
            Time = null;
        }

        protected override void InternalSetValue(DateTime? value)
        {
            // A null value leaves the current Date and Time unchanged.
            if (value.HasValue)
            {
                Date = value.Value;
                Time = value.Value.TimeOfDay;
            }
        }

        public override string Compose()
        {
            if (Value.HasValue)
            {
                return Value.Value.AsUtc().ToString("o");
            }
            return "-700000";
        }

        protected override bool InternalTryParse(string value, CultureInfo isCulture, out DateTime? result)
        {
            if (string.IsNullOrEmpty(value))
            {
                result = null;
                return true;
            }

            if (DateTime.TryParse(value, isCulture, DateTimeStyles.None, out var dt))
            {
                // Years before 1800 are treated as no value and still count as a successful parse.
                if (dt.Year < 1800)
                {
                    result = null;
                    return true;
                }
                // ToUniversalTime treats Unspecified and Local kinds as local time and converts
                // them to UTC.
                result = dt.ToUniversalTime();
                return true;
            }
            else if (value == "0000-00-00T00:00:00.000Z")
            {
                result = default(DateTime).ToUniversalTime();
                return true;
            }
            result = null;
            return false;
        }
    }
}
