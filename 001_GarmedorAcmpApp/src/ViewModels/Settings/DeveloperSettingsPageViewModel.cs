/*
 * Backs a developer page that lists one sample editor node per value type and offers commands to
 * test the command-version checks. The constructor builds the nodes and wires each command to a
 * private method. ToggleEdit walks Source and switches every node. Each test command asks
 * CommandVersionService about a fixed command name and version set, then logs and shows a dialog
 * when the check fails. FieldIsVisible and NoCommand's can-execute both come from the same
 * "NoCommand" check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Interfaces.Settings;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Xamarin;
using Garmedor.Xamarin.DeviceServices;
using Garmedor.Xamarin.Prism.ControlsGenerator.Nodes.ViewModels;
using Acr.UserDialogs;
using Prism.Commands;
using Prism.Navigation;
using System.Collections.ObjectModel;
using Garmedor.Acmp.Data;
using Garmedor.Utility;

namespace Garmedor.Acmp.App.ViewModels.Settings
{
    public class DeveloperSettingsPageViewModel : BaseViewModel
    {
       
        #region Private Fields
        private readonly IAppSettings settings;
        private readonly IUserDialogs userDialogs;
        #endregion
        /// <summary>
        /// Kept as a field and also handed to the hyperlink sample node, which uses it for its
        /// link.
        /// </summary>
        private readonly IHyperlinkService hyperlinkService;


        #region Public Properties
        /// <summary>
        /// Filled once in the constructor with one node for each editor type. The same instance is
        /// then used by ToggleEdit.
        /// </summary>
        public ObservableCollection<NodeViewModel> Source { get; set; }

        public ICommand ToggleEdit { get; set; }
        public ICommand DisableDeveloperSettings { get; }
        public ICommand TestLoginMandatory { get; set; }
        public ICommand TestLoginCommandVersion { get; set; }
        public ICommand NoCommand { get; set; }

        public IToastService ToastService { get; }

        /// <summary>
        /// Evaluated only once, in the constructor, and raises no change notification. It keeps its
        /// first value even if the service's answer changes later.
        /// </summary>
        public bool FieldIsVisible { get; }

        #endregion
        #region Public Constructors

        public DeveloperSettingsPageViewModel(INavigationService navigationService, BaseViewModelOptions options, IAppSettings settings, ICommandVersionService commandVersionService, IAcmpSettingsProvider acmpSettingsProvider, IFactory<IBasePropertyValidator> propertyValidatorFactory, IUserDialogs userDialogs, IHyperlinkService hyperlinkService) : base(navigationService, options)
        {
            this.hyperlinkService = hyperlinkService;
            this.userDialogs = userDialogs;
            this.settings = settings;
            ToastService = options.ToastService;
            // The flag is written before going back, so it is already stored by the time the back
            // navigation starts.
            DisableDeveloperSettings = new DelegateCommand(async () =>
            {
                this.settings.EnableDeveloperSettings = false;
                await NavigationService.GoBackAsync().ConfigureAwait(false);
            });

            TestLoginCommandVersion = new DelegateCommand(() =>
            {
                ExecuteTestLoginCommandVersion();
            });
            TestLoginMandatory = new DelegateCommand(() =>
            {
                ExecuteTestLoginMandatory();
            });
            // The second delegate is the can-execute check. The command is enabled only while
            // CommandVersionService confirms the "NoCommand" entry.
            NoCommand = new DelegateCommand(() =>
            {
                ExecuteNoCommand();
            }, () =>
            {
                return CanExecuteNoCommand();
            });

            FieldIsVisible = CanExecuteNoCommand();

            // Each node gets its own validator from the factory, so validation state is not shared
            // between nodes. The currency node takes decimal.MinValue and decimal.MaxValue as its
            // bounds, which puts no practical limit on it, and it uses the currency code from the
            // settings provider.
            var observable = new ObservableCollection<NodeViewModel>();
            observable.Add(new BoolNodeViewModel(propertyValidatorFactory.Create(), false) { Value = true, Name = "Bool" });
            observable.Add(new CurrencyNodeViewModel(acmpSettingsProvider.CurrencyCode, propertyValidatorFactory.Create(), false, decimal.MinValue, decimal.MaxValue) { Name = "Currency", NumberValue = "20.40" });
            observable.Add(new DateNodeViewModel(propertyValidatorFactory.Create(), false) { Name = "Date Only", Value = DateTime.Now });
            observable.Add(new DateTimeNodeViewModel(propertyValidatorFactory.Create(), false) { Name = "Date and Time", Date = DateTime.Now, Time = DateTime.Now.TimeOfDay });
            observable.Add(new EnumNodeViewModel(new[] { "Value1", "Value2", "Value3", "Value4" }, propertyValidatorFactory.Create(), false) { Name = "Enumeration" });
            observable.Add(new HyperlinkNodeViewModel(propertyValidatorFactory.Create(), hyperlinkService, false, null) { Name = "Hyperlink", Value = "https://google.com" });
            observable.Add(new IpAddressV4NodeViewModel(propertyValidatorFactory.Create(), false, null) { Name = "IPv4" });
            observable.Add(new IpAddressV6NodeViewModel(propertyValidatorFactory.Create(), false, null) { Name = "IPv6", Value = "::1" });
            observable.Add(new MemoryNodeViewModel(propertyValidatorFactory.Create(), false) { Name = "Memory", NumberValue = "20", SelectedIndex = 2 });
            observable.Add(new IntegerNodeViewModel(propertyValidatorFactory.Create(), false, 0,200) { Name = "Integer number (0-200)", NumberValue = "100" });
            observable.Add(new FloatingPointNodeViewModel(4, propertyValidatorFactory.Create(), false, 0, 200) {  Name = "Floating number (0-200) 4 decimal places", NumberValue = "10.120"});
            observable.Add(new StringNodeViewModel(30, propertyValidatorFactory.Create(), false, null) { Name = "String (Max length 30)",Value = "Hello World"});
            observable.Add(new TimeNodeViewModel(propertyValidatorFactory.Create(), false) { Name = "Time only", Value = DateTime.Now.TimeOfDay });
            observable.Add(new MemoNodeViewModel(userDialogs, 100, propertyValidatorFactory.Create(), false, null) { Name = "Memo (Multiline, max length 100)", Value = string.Join(Environment.NewLine, new[] { "Hello", "World", "Hallo", "Welt", "Lorem", "Ipsum", "Garmedor" }) });
            // Unlike the other nodes, this one is given no Name, and no starting value is set.
            observable.Add(new EditableEnumNodeViewModel(userDialogs, 20, new[] { "Value1", "Value2", "Value3", "Value4" }, propertyValidatorFactory.Create(), false));
            Source = observable;

            ToggleEdit = new DelegateCommand(() =>
            {
                ExecuteToggleEdit();
            });
        }

        /// <summary>
        /// Calls ToggleEdit on each node in list order. An empty Source makes this a no-op.
        /// </summary>
        private void ExecuteToggleEdit()
        {
            foreach (var node in Source)
            {
                node.ToggleEdit();
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The answer depends only on what CommandVersionService reports for the "NoCommand" entry
        /// with versions 1, 2 and 3 and the paired value 3.
        /// </summary>
        private bool CanExecuteNoCommand()
        {
            return CommandVersionService.ContainsCommands(
                (new CommandVersion
                {
                    CommandName = "NoCommand",
                    Versions = new List<int> { 1, 2, 3 }
                }, 3)
            );
        }

        /// <summary>
        /// Shows something only when the check fails: the error is logged and a dialog opens. On
        /// success the command gives no visible feedback.
        /// </summary>
        private void ExecuteTestLoginMandatory()
        {
            if (!CommandVersionService.ContainsCommands(
                (new CommandVersion
                {
                    CommandName = "FalseMandatoryCommand",
                    Versions = new List<int> { 1, 2, 3 }
                }, 3)
            ))
            {
                Logger.LogError(TextResources.Error_MandatoryCommand);
                ShowDialog(TextResources.Error_MandatoryCommand);
            }
        }

        /// <summary>
        /// Always logs the mandatory-command error, then shows a dialog built from the fixed text
        /// and the Error and OK resources. No check is made first.
        /// </summary>
        private void ExecuteNoCommand()
        {
            Logger.LogError(TextResources.Error_MandatoryCommand);
            ShowDialog("Falsch", TextResources.Error, TextResources.OK);
        }

        /// <summary>
        /// Same pattern as the mandatory test, but for "GetAsset" with versions 1, 2, 3, 45 and
        /// 1010 and the paired value 1010. A failure logs and shows the used-command error.
        /// </summary>
        private void ExecuteTestLoginCommandVersion()
        {
            if (!CommandVersionService.ContainsCommands(
                (new CommandVersion
                {
                    CommandName = "GetAsset",
                    Versions = new List<int> { 1, 2, 3, 45, 1010 }
                }, 1010)
            ))
            {
                Logger.LogError(TextResources.Error_UsedCommand);
                ShowDialog(TextResources.Error_UsedCommand);
            }
        }
        #endregion
    }
}
