/*
 * Base for master data handlers: it holds the injected logger, user dialog, activity state and
 * device services, and shows alerts after logging which caller asked for them.
 */
using Acr.UserDialogs;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Logging;
using Prism.Mvvm;
using System;
using System.Runtime.CompilerServices;

namespace Garmedor.Acmp.App.ViewModels.MasterData.Handlers
{
    /// <summary>
    /// Base class for view models with master data handler.
    /// </summary>
    public abstract class BaseMasterDataHandler : BindableBase
    {
        protected ILogger Logger { get; }

        protected IUserDialogs UserDialogs { get; }

        protected IActivityState ActivityState { get; }

        protected IDevice Device { get; set; }

        public BaseMasterDataHandler(ILogger logger, IUserDialogs userDialogs, IActivityState activityState, IDevice device)
        {
            Logger = logger;
            UserDialogs = userDialogs;
            ActivityState = activityState;
            Device = device;
        }

        protected void ShowDialog(string message, string title = null, string okButton = null, [CallerMemberName] string method = "[CallerMemberName]",
            [CallerFilePath] string file = "[CallerFilePath]")
        {
            // The caller attributes fill method and file at compile time, so the log names the
            // calling member without it being passed explicitly.
            Logger.LogInformation($"Showing dialog for method '{method}' in file '{LoggerBase.GetRelevantPathInfo(file)}' with content: {message}");

            // The alert is queued on the main thread and not awaited, so this returns before the
            // user dismisses it.
            Device.BeginInvokeOnMainThread(async () => await UserDialogs.AlertAsync(message, title, okButton));
        }
    }
}
