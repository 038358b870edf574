/*
 * Keeps a most-recent-first list of at most ten AcmpData items and copies it into the stored
 * per-user dashboards. AddLastUsedItem and RemoveItem edit the shared LastUsedItems collection;
 * OnSleep, registered with the app state service at construction, and SaveDashboardToLastUser
 * store a copy of it in settings.UserDashboards, matched by server, credential type and username.
 * The finalizer removes the OnSleep registration with the same per-instance key.
 */
namespace Garmedor.Acmp.App.Libs.Services
{
    using Garmedor.Acmp.App.Libs.Extensions;
    using Garmedor.Acmp.App.Libs.Interfaces;
    using Garmedor.Acmp.App.Libs.Interfaces.Settings;
    using Garmedor.Acmp.App.Libs.Models;
    using Garmedor.Acmp.Data;
    using Garmedor.Logging;
    using System;
    using System.Linq;
    using System.Threading.Tasks;

    public class DashboardService : IDashboardService
    {
        private readonly IAppSettings settings;
        private readonly IAppStateService appStateService;
        private readonly ILogger logger;
        /// <summary>
        /// A new key per instance, so registration and the finalizer's unregistration refer only to
        /// this object's entry.
        /// </summary>
        private readonly Guid appStateGuid = Guid.NewGuid();

        public DashboardService(IAppSettings settings, IAppStateService appStateService, ILogger logger)
        {
            this.appStateService = appStateService;
            this.settings = settings;
            this.logger = logger;

            appStateService.Register(appStateGuid, OnSleep, AppState.OnSleep);
        }

        /// <summary>
        /// The cap is applied only in AddLastUsedItem; edits made straight through the public
        /// collection can exceed it.
        /// </summary>
        private const int MaximumItems = 10;

        public System.Collections.ObjectModel.ObservableCollection<AcmpData> LastUsedItems
        {
            get;
            set;
        } = new System.Collections.ObjectModel.ObservableCollection<AcmpData>();

        public void AddLastUsedItem(AcmpData item)
        {
            if (LastUsedItems == null)
            {
                return;
            }

            // An existing entry with the same Id and runtime type is removed first, so re-adding
            // moves it to the front instead of duplicating it. With ten items, re-adding one
            // leaves nine and skips the trim; adding a new one drops index 9.
            RemoveItem(item.Id, item.GetType());

            if (LastUsedItems.Count >= MaximumItems)
            {
                LastUsedItems.RemoveAt(LastUsedItems.Count - 1);
            }

            LastUsedItems.Insert(0, item);
        }

        public void RemoveItem(Guid id, Type type)
        {
            if (LastUsedItems == null)
            {
                return;
            }

            for (int i = 0; i < LastUsedItems.Count; i++)
            {
                // Matches on exact runtime type, so a derived type never matches its base type;
                // only the first match is removed.
                if (LastUsedItems[i].Id.Equals(id) && LastUsedItems[i].GetType() == type)
                {
                    LastUsedItems.RemoveAt(i);
                    return;
                }
            }
        }

        public async Task OnSleep()
        {
            if (LastUsedItems == null)
            {
                return;
            }

            var userDashboards = settings.UserDashboards;

            // The dashboard is identified by the last used server, credential type and username
            // from the connection settings.
            var current = userDashboards
                .FirstOrDefault(x => 
                x.Server == settings.ConnectionSettings.LastUsedAcmpServer
                && x.CredentialType == settings.ConnectionSettings.LastCredentialType
                && x.Username == settings.ConnectionSettings.LastUsedUserName);

            if (current == null)
            {
                current = new UserDashboard
                {
                    Server = settings.ConnectionSettings.LastUsedAcmpServer,
                    CredentialType = settings.ConnectionSettings.LastCredentialType,
                    Username = settings.ConnectionSettings.LastUsedUserName,
                    Items = LastUsedItems.ToList()
                };

                userDashboards.Add(current);
            }
            else
            {
                // ToList stores a snapshot, so later edits to LastUsedItems do not change the
                // saved Items.
                current.Items = LastUsedItems.ToList();
            }

            // Written back through the setter even when only an existing element changed, so the
            // setter runs for updates too.
            settings.UserDashboards = userDashboards;

            // Nothing is actually awaited; the method finishes synchronously and returns a
            // completed task.
            await Task.CompletedTask.ConfigureAwait(false);
        }

        public void SaveDashboardToLastUser(string acmpServer, string username, CredentialType credetialType)
        {
            using (logger.TrackMethod())
            {
                var userDashboards = settings.UserDashboards;

                var current = userDashboards?
                   .FirstOrDefault(d => d.Server == acmpServer && d.CredentialType == credetialType && d.Username == username);

                if (current != null)
                {
                    current.Items = LastUsedItems.ToList();
                }
                else
                {
                    userDashboards.Add(new UserDashboard
                    {
                        Server = acmpServer,
                        CredentialType = credetialType,
                        Username = username,
                        Items = LastUsedItems.ToList()
                    });
                }

                settings.UserDashboards = userDashboards;
            }
        }

        ~DashboardService()
        {
            appStateService.Unregister(appStateGuid, AppState.OnSleep);
        }
    }
}
