/*
 * A Xamarin.Forms view that shows one ticket working-time entry and reports presses through a
 * bindable command. The read-only properties such as Duration and Executor read the bound entry
 * and fall back to 0 or null when there is none. When the view gets a parent, it builds an
 * internal command. That command calls PressedCommand with a flag saying whether an entry is
 * present. Changing the entry raises a change notification for every property, and the delete tap
 * clears it.
 */
using System;
using System.Windows.Input;
using Garmedor.Acmp.App.Extensions.Markup.Localization;
using Garmedor.Acmp.Data;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Prism.Commands;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WorkingTimeButton : ContentView
    {
        #region BindableProperties

        /// <summary>
        /// Changes to this property run OnWorkingTimeChanged, which refreshes every property
        /// derived from the entry.
        /// </summary>
        public static readonly BindableProperty WorkingTimeProperty = BindableProperty.Create(nameof(WorkingTime), typeof(TicketWorkingTime), typeof(WorkingTimeButton), null, BindingMode.OneWay, propertyChanged: OnWorkingTimeChanged);

        public static readonly BindableProperty PressedCommandProperty = BindableProperty.Create(nameof(PressedCommand), typeof(ICommand), typeof(WorkingTimeButton), null, BindingMode.TwoWay, propertyChanged: OnPressedCommandChanged);

        #endregion BindableProperties

        #region Properties

        public TicketWorkingTime WorkingTime
        {
            get { return (TicketWorkingTime)GetValue(WorkingTimeProperty); }
            set { SetValue(WorkingTimeProperty, value); }
        }

        public ICommand PressedCommand
        {
            get { return (ICommand)GetValue(PressedCommandProperty); }
            set { SetValue(PressedCommandProperty, value); }
        }

        public bool HasWorkingTime => this.WorkingTime != null;
        /// <summary>
        /// With no entry, Duration falls back to 0, while the other derived properties fall back to
        /// null.
        /// </summary>
        public long Duration => this.WorkingTime?.Duration ?? 0;
        public ContactInfo Executor => this.WorkingTime?.Executor;
        public DateTime? StartDate => this.WorkingTime?.StartDate;
        public DateTime? EndDate => this.WorkingTime?.EndDate;
        public string Description => this.WorkingTime?.Description;
        public ICommand InternalPressedCommand { get; private set; }

        #endregion Properties

        #region Constructor

        public WorkingTimeButton() => this.InitializeComponent();

        #endregion Constructor

        #region Methods

        protected override void OnParentSet()
        {
            base.OnParentSet();

            // The guard creates the command only once, even if the parent is set again. The change
            // notice lets bindings pick up the command, because it is created after
            // InitializeComponent has run.
            if (this.InternalPressedCommand == null)
            {
                // The argument is true when an entry is bound and false when it is empty. If
                // PressedCommand is null, nothing runs.
                this.InternalPressedCommand = new DelegateCommand(() => { this.PressedCommand?.Execute(this.HasWorkingTime); });
                this.OnPropertyChanged(nameof(this.InternalPressedCommand));
            }
        }

        private static void OnWorkingTimeChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is WorkingTimeButton workingTimeButton)
            {
                var workingTime = (TicketWorkingTime)newValue;

                workingTimeButton.WorkingTime = workingTime;
                // A null property name signals that all properties changed, so bindings to
                // HasWorkingTime, Duration and the others read their values again.
                workingTimeButton.OnPropertyChanged(null);
            }
        }

        private static void OnPressedCommandChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is WorkingTimeButton workingTimeButton)
                workingTimeButton.PressedCommand = (ICommand)newValue;
        }

        #region Details

        /// <summary>
        /// Clearing goes through the bindable property, so the view refreshes as it does for any
        /// other new value.
        /// </summary>
        private void Delete_Tapped(object sender, EventArgs e) => this.WorkingTime = null;

        #endregion Details

        #endregion Methods
    }
}
