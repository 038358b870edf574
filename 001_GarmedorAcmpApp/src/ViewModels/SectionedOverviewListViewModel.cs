/*
 * Groups the list's items into sections by their ParentId and republishes those sections whenever
 * the items change. ItemsChanged runs the base refresh first, then RefreshSectionItems, which
 * calls BuildSectionItems and swaps SectionItems for a new collection ordered by section title
 * before raising the change notification. Each section's title is the last folder of the item's
 * path: the item's own name and the separator before it are cut from FullPath, and the final
 * backslash-separated segment of the rest is kept.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Garmedor.Acmp.App.Libs.Models.Search;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Models;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.Data.Interfaces;
using Garmedor.Xamarin.DeviceServices;
using Prism.Navigation;

namespace Garmedor.Acmp.App.ViewModels
{
    public abstract class SectionedOverviewListViewModel<TInfo, T, TSearchCriteria> : OverviewListViewModel<TInfo, T, TSearchCriteria>
        where TInfo : AcmpData, IDataWithFullPath
        where T : AcmpData, TInfo
        where TSearchCriteria : SearchCriteria
    {
        public ObservableCollection<CollectionItemGroup<TInfo>> SectionItems { get; set; } = new ObservableCollection<CollectionItemGroup<TInfo>>();

        protected SectionedOverviewListViewModel(INavigationService navigationService,
            IHardwareNavigation hardwareNavigation,
            BaseListDataViewModelOptions<TInfo, T, TSearchCriteria> options) : base(navigationService, hardwareNavigation, options)
        {


        }


        public override async Task ItemsChanged()
        {
            await base.ItemsChanged();
            await RefreshSectionItems();
        }


        public async Task RefreshSectionItems()
        {
            var temp = SectionItems;
            var sections = await BuildSectionItems();
            // The collection is replaced rather than edited, so bindings see one property change
            // instead of one event per item; the old instance is cleared only after the new one is
            // assigned.
            SectionItems = new ObservableCollection<CollectionItemGroup<TInfo>>(sections.OrderBy(x => x.Section));
            temp.Clear();
            RaisePropertyChanged(nameof(SectionItems));
        }


        public Task<IEnumerable<CollectionItemGroup<TInfo>>> BuildSectionItems()
        {       
            var groupedList = new List<CollectionItemGroup<TInfo>>();

            if (Items.Count > 0)
            {                
                foreach (TInfo item in Items)
                {

                    // The first item with a given ParentId creates its section and later items
                    // with that ParentId join it, so the title comes from whichever item appears
                    // first.
                    var section = groupedList.Find(c => c.SectionId == item.ParentId);

                    if (section == null)
                    {
                        // FullPath must end with a separator plus Name. For example, FullPath
                        // "A\B\C" with Name "C" keeps the first 5 - 1 - 1 = 3 characters, "A\B",
                        // which yields the title "B". An item whose FullPath equals its Name uses
                        // its name as the title.
                        var path = item.FullPath != item.Name
                            ? GetLastFolderFromPath(item.FullPath.Substring(0, item.FullPath.Length - item.Name.Length - 1))
                            : item.Name;

                        // A section is keyed by the ParentId that later lookups compare against.
                        section = new CollectionItemGroup<TInfo>(path, item.ParentId, new List<T>());

                        groupedList.Add(section);
                    }
               
                    section.Add(item);
                }
            }

            // The grouping runs synchronously; Task.FromResult only wraps the result for the
            // awaiting caller.
            return Task.FromResult(groupedList.AsEnumerable());
        }

        protected string GetLastFolderFromPath(string path)
        {
            // Only a backslash counts as a separator. "A\B" gives index 1, so the substring starts
            // at 2 and returns "B". With no backslash, the whole path is returned, and a trailing
            // backslash gives an empty string.
            int slashIndex = path.LastIndexOf('\\');

            if (slashIndex == -1)
            {
                return path;
            }

            slashIndex++;
            return path.Substring(slashIndex, path.Length - slashIndex);
        }
    }
}
