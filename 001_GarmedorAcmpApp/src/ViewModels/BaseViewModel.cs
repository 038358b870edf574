/*
 * Shared base for the app's view models. The constructor copies services out of an options bundle.
 * The navigation hooks log the current page path, and OnNavigatedTo can redirect to an error page.
 * The NavigateAsync helpers wrap Prism navigation with logging and show a dialog when navigation
 * fails. The command factories build DelegateCommands that navigate with an "Id" or "Details"
 * parameter and can execute only while ActivityState reports IsIdle.
 */
using Acr.UserDialogs;
using Garmedor.Acmp.App.Interfaces;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Models;
using Garmedor.Acmp.App.Models;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.Data;
using Garmedor.Logging;
using Prism.Commands;
using Prism.Common;
using Prism.Mvvm;
using Prism.Navigation;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace Garmedor.Acmp.App.ViewModels
{
    public class BaseViewModel : BindableBase, IDisposable, INavigationAware, INavigatedAware, IInitializeAsync
    {
        string title = string.Empty;
        /// <summary>
        /// Passed to GetDataStore in CreateNavigationCommandWithDetail to pick the data store
        /// version; it is 0 unless a subclass overrides it.
        /// </summary>
        public virtual int DataStoreVersion => 0;

        protected IAcmpService AcmpService { get; }
        protected IUserDialogs UserDialogs { get; }
        protected INavigationService NavigationService { get; }
        protected ILogger Logger { get; }
        protected IVolatileAppStorage VolatileAppStorage { get; }
        protected ICommandVersionService CommandVersionService { get; }
        protected IDevice Device { get; }
        protected IDataStoreProvider DataStoreProvider { get; }
        protected ISearchHandlerProvider SearchHandlerProvider { get; }
        protected INavigationPathProvider NavigationPathProvider { get; }
        /// <summary>
        /// Settable, unlike the other services; every command from the factories below reads its
        /// IsIdle to decide whether it can execute.
        /// </summary>
        public IActivityState ActivityState { get; set; }

        public string Title
        {
            get { return title; }
            set { SetProperty(ref title, value); }
        }

        /// <summary>
        /// Every service except the navigation service comes from options, so options must not be
        /// null.
        /// </summary>
        public BaseViewModel(INavigationService navigationService, BaseViewModelOptions options)
        {
            NavigationService = navigationService;
            AcmpService = options.AcmpService;
            UserDialogs = options.UserDialogs;
            Logger = options.Logger;
            VolatileAppStorage = options.VolatileAppStorage;
            CommandVersionService = options.CommandVersionService;
            Device = options.Device;
            DataStoreProvider = options.DataStoreProvider;
            SearchHandlerProvider = options.DataStoreProvider;
            NavigationPathProvider = options.NavigationPathProvider;
            ActivityState = options.ActivityState;
        }

        public virtual void Dispose()
        { }


        public virtual async Task InitializeAsync(INavigationParameters parameters)
        {
            // The path is logged only when the navigation service also implements IPageAware;
            // otherwise the hook logs nothing.
            if(NavigationService is IPageAware)
                Logger.LogMessage("Initialized " + NavigationService.GetNavigationUriPath(), Garmedor.Logging.LogEntryLevel.Message);

            await Task.CompletedTask;
        }

        public virtual async void OnNavigatedFrom(INavigationParameters parameters)
        {
            if (NavigationService is IPageAware)
                Logger.LogMessage("Navigated from " + NavigationService.GetNavigationUriPath(), Garmedor.Logging.LogEntryLevel.Message);

            await Task.CompletedTask;
        }

        public virtual async void OnNavigatedTo(INavigationParameters parameters)
        {
            if (NavigationService is IPageAware)
                Logger.LogMessage("Navigated to " + NavigationService.GetNavigationUriPath(), Garmedor.Logging.LogEntryLevel.Message);

            // The redirect happens only when the parameters carry an ExtendedInformation under
            // "ShowMultipleErrorPage" and the subclass has not turned it off. It then pushes the
            // relative MultipleErrorPage.
            if (parameters.TryGetValue("ShowMultipleErrorPage", out ExtendedInformation information) && ShouldNavigateToExtendedInformation)
                await NavigateToExtendedInformationPage(information);

            await Task.CompletedTask;
        }


        /// <summary>
        /// Subclasses override this with false to keep the "ShowMultipleErrorPage" parameter from
        /// redirecting.
        /// </summary>
        protected virtual bool ShouldNavigateToExtendedInformation => true;


        protected async Task NavigateAsync(string name, INavigationParameters parameters)
        {
            // A null set is replaced so the Select in the log line does not throw, and Prism
            // receives an empty set.
            if (parameters == null)
                parameters = new NavigationParameters();

            // Each pair is logged as "Key=...;Value=..."; a null value prints as "Value=" because
            // of the null-conditional ToString.
            Logger.LogMessage("Initiate Navigation to " + name + " with " + string.Join(" ", parameters.Select(x => "Key=" + x.Key + ";Value=" + x.Value?.ToString())));

            INavigationResult result = await NavigationService.NavigateAsync(name, parameters);

            // A null result ends the call quietly, with no log entry and no dialog.
            if (result is null)
            {
                return;
            }
            // A failed navigation is logged and reported to the user with a generic error dialog;
            // no exception is rethrown to the caller.
            if (!result.Success)
            {
                Logger.LogException(result.Exception);
                ShowDialog(TextResources.Error_DuringNavigation, TextResources.Error, TextResources.OK);
            }
        }

        /// <summary>
        /// With no tuples, for example NavigateAsync("Scanner"), null is passed on and the other
        /// overload turns it into an empty parameter set.
        /// </summary>
        protected async Task NavigateAsync(string name, params (string key, object value)[] parameters)
        {
            INavigationParameters navigationParameters = null;

            if (parameters.Length > 0)
            {
                navigationParameters = new NavigationParameters();

                foreach (var parameter in parameters)
                {
                    navigationParameters.Add(parameter.key, parameter.value);
                }
            }
            
            await NavigateAsync(name, navigationParameters);
        }

        /// <summary>
        /// A null id does nothing, and afterNavigation is not invoked. Otherwise afterNavigation
        /// runs once NavigateAsync returns, even when navigation reported failure, because that
        /// failure is handled inside NavigateAsync.
        /// </summary>
        protected DelegateCommand<Guid?> CreateNavigationCommandWithNullableId(string destination, Action afterNavigation = null)
        {
            return new DelegateCommand<Guid?>(async (id) =>
            {
                if(id.HasValue)
                {
                    await NavigateAsync(destination, ("Id", id));
                    afterNavigation?.Invoke();
                }
            })
            .ObservesCanExecute(() => ActivityState.IsIdle);
        }

        /// <summary>
        /// data is dereferenced for its Id, so the command parameter must not be null.
        /// </summary>
        protected DelegateCommand<AcmpData> CreateNavigationCommand(string destination, Action afterNavigation = null)
        {
            return new DelegateCommand<AcmpData>(async (data) =>
            {
                await NavigateAsync(destination, ("Id", data.Id));
                afterNavigation?.Invoke();
            })
            .ObservesCanExecute(() => ActivityState.IsIdle);
        }

        /// <summary>
        /// Before navigating, hands getMain and converter to the detail proxy data store for TInfo
        /// at DataStoreVersion. It then passes the whole tapped object as "Details" rather than
        /// just its Id.
        /// </summary>
        protected DelegateCommand<AcmpData> CreateNavigationCommandWithDetail<TMain, TDetail, TInfo>(string destination, Func<Task<(ErrorCode, TMain)>> getMain, Func<TMain, Guid, TDetail> converter, Action afterNavigation = null)
            where TDetail : AcmpData
            where TInfo : AcmpData
        {
            return new DelegateCommand<AcmpData>(async (data) =>
            {
                DataStoreProvider.GetDataStore<TInfo, IDetailProxyDataStore<TMain, TDetail>>(DataStoreVersion).UpdateMain(getMain, converter);
                await NavigateAsync(destination, ("Details", data));
                afterNavigation?.Invoke();
            })
            .ObservesCanExecute(() => ActivityState.IsIdle);
        }


        /// <summary>
        /// With ignoreEquals true the value is always stored and the change raised, even when it is
        /// equal, and true is returned. Otherwise BindableBase's equality-checked SetProperty
        /// decides.
        /// </summary>
        protected bool SetProperty<T>(ref T storage, T value, bool ignoreEquals, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            if(ignoreEquals)
            {
                storage = value;
                RaisePropertyChanged(propertyName);
                return true;
            }

            return SetProperty(ref storage, value, propertyName);
        }

        protected void ShowDialog(string message, string title = null, string okButton = null,
            [System.Runtime.CompilerServices.CallerMemberName] string method = "[CallerMemberName]",
            [System.Runtime.CompilerServices.CallerFilePath] string file = "[CallerFilePath]")
        {
            // Only the empty string is filtered out; a null message is not equal to string.Empty,
            // so it still reaches the alert branch.
            if (message != string.Empty)
            {
                Logger.LogInformation("Showing dialog for method '" + method + "' in file '" + LoggerBase.GetRelevantPathInfo(file) + "' with content: " + message);
                // The alert is queued on the main thread and not awaited, so ShowDialog returns
                // before the user dismisses it.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await UserDialogs.AlertAsync(message, title, okButton);
                });
            }
            else
            {
                Logger.LogInformation("ShowDialog was called without a message. This is usually the case when connection errors from pending requests are happening after a logout. Caller method was $" + method + " in file $" + LoggerBase.GetRelevantPathInfo(file));
            }
        }

        protected async Task NavigateToExtendedInformationPage(ExtendedInformation information, bool navigateToDashboard = false)
        {
            // True uses an absolute URI, which rebuilds the stack as Menu/Nav/Dashboard with the
            // error page on top. False pushes the error page onto the current stack.
            if (navigateToDashboard)
            {
                await NavigateAsync("/Menu/Nav/Dashboard/MultipleErrorPage", ("MultipleErrorPageError", information));
            }
            else
            {
                await NavigateAsync("MultipleErrorPage", ("MultipleErrorPageError", information));
            }
        }
    }
}
