/*
 * Keeps the user's chosen sort method for each item kind. It loads the list from app settings on
 * first use and writes the whole list back after each change. GetSortMethod and SaveSortMethod
 * share the cached list, and LoadFromSettings replaces that cache with whatever the settings
 * currently hold.
 */
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Interfaces.Settings;
using Garmedor.Acmp.App.Libs.Models;
using Garmedor.Acmp.Data;
using Garmedor.Logging;
using Garmedor.Utility;
using Garmedor.Xamarin;
using Garmedor.Xamarin.DeviceServices;
using System.Collections.Generic;
using System.Linq;
using Unity;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;

namespace Garmedor.Acmp.App.Services
{
    public class SortMethodService : ISortMethodService
    {
        private readonly IAppSettings appSettings;

        /// <summary>
        /// Cached list, null until the first read or save. Entries are matched by
        /// SortMethodTypeName.
        /// </summary>
        private List<SelectedSortInfo> activeSortMethods;

        public SortMethodService(IAppSettings appSettings)
        {
            this.appSettings = appSettings;
        }

        public SelectedSortInfo GetSortMethod(string itemKind) 
        {
            if (activeSortMethods == null)
            {
                LoadFromSettings();
            }

            // Returns the default (no entry) when no sort method has been saved for this item
            // kind.
            return activeSortMethods.FirstOrDefault(m => m.SortMethodTypeName == itemKind);
        }

        public void SaveSortMethod(SelectedSortInfo info)
        {
            if (activeSortMethods == null)
            {
                LoadFromSettings();
            }

            var activeSortMethod = activeSortMethods.FirstOrDefault(m => m.SortMethodTypeName == info.SortMethodTypeName); 

            // A new kind is appended. An existing entry is updated in place, so the list keeps one
            // entry per SortMethodTypeName.
            if (activeSortMethod == default)
            {
                activeSortMethods.Add(info);
            }
            else
            {
                activeSortMethod.SortMethodId = info.SortMethodId;
                activeSortMethod.IsInverted = info.IsInverted;
            }

            // save into settings
            appSettings.SortMethods = activeSortMethods;
        }

        public void LoadFromSettings()
        {            
            activeSortMethods = appSettings.SortMethods;
        }
    }
}
