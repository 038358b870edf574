/*
 * Assignee picker that adds a synthetic first entry for the user whose name matches the last used
 * user name, ignoring case. That entry is labelled with the assign-to-me text and shares the
 * matched user's id. Order inserts the entry. ConvertItem swaps whatever was picked back to the
 * real assignee, so the context never receives the synthetic object.
 */
using Garmedor.Acmp.App.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces.Settings;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.Data;
using Garmedor.Xamarin.DeviceServices;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Garmedor.Acmp.App.ViewModels.MasterData
{
    public class SelectAssigneeViewModel : SelectMasterDataViewModel<AssigneeInfo, AssigneeInfo>
    {
        private readonly IConnectionSettings connectionSettings;

        public SelectAssigneeViewModel(
            INavigationService navigationService,
            IHardwareNavigation hardwareNavigation,
            IConnectionSettings connectionSettings,
            HierarchicalMasterDataViewModelOptions<AssigneeInfo, AssigneeInfo> options)
            : base(navigationService, hardwareNavigation, options)
        {
            this.connectionSettings = connectionSettings;
        }

        protected override AssigneeInfo ConvertItem(AssigneeInfo item)
        {
            // The synthetic entry and the real one share the matched user's id, so either one is
            // replaced by the real item found in Items. Items with any other id pass through
            // unchanged.
            var foundItem = Items.FirstOrDefault(x => x.Name.Equals(connectionSettings.LastUsedUserName, StringComparison.OrdinalIgnoreCase));
            if (foundItem != null && item.Id == foundItem.Id) return foundItem;
            return item;
        }

        protected override IEnumerable<AssigneeInfo> Order(IEnumerable<AssigneeInfo> items)
        {
            var item = items.FirstOrDefault(x => x.Name.Equals(connectionSettings.LastUsedUserName, StringComparison.OrdinalIgnoreCase));

            // Any synthetic entry already present is removed before base ordering, so re-ordering
            // an already ordered list does not add a second one.
            var baseOrderedItems = base.Order(items.Where(a => !(a is MyAssigneeInfo)));
            if (item == null)
            {                
                return baseOrderedItems;
            }
            else
            {
                // The synthetic entry is appended and then moved to the front. OrderByDescending
                // is stable, so the base order of every other item is kept.
                return baseOrderedItems
                    .Append(new MyAssigneeInfo() { Id = item.Id, Name = TextResources.AssignToMe, AssigneeIsGroup = false })
                    .OrderByDescending(a => a is MyAssigneeInfo);
            }
        }

        /// <summary>
        /// Every instance equals every other instance of this type and all of them share one hash
        /// code. Collections therefore treat any two synthetic entries as the same item.
        /// </summary>
        private class MyAssigneeInfo : AssigneeInfo
        {
            public override bool Equals(object obj)
            {
                return obj is MyAssigneeInfo;
            }
            public override int GetHashCode()
            {
                return typeof(MyAssigneeInfo).GetHashCode();
            }
        }
    }
}
