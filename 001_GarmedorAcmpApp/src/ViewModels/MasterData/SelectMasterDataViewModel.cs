/*
 * Hierarchical master-data list opened to pick items. The SelectContext from the navigation
 * parameters receives either the tapped item or the whole multi-selection, and then the page
 * navigates back. ConvertItem is the hook subclasses use to swap an item before it is handed on. A
 * Multiselect parameter turns multi-select on, and leaving the page marks the parameters with
 * FromSelect. When the context holds an item of the listed type, Filter hides that item and every
 * item below it in the parent chain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces.Barcode;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.App.ViewModels.Contexts;
using Garmedor.Acmp.Data;
using Garmedor.Xamarin.DeviceServices;
using Prism.Navigation;
using Garmedor.Acmp.App.Extensions;
using System.Windows.Input;
using Prism.Commands;

namespace Garmedor.Acmp.App.ViewModels.MasterData
{
    public class SelectMasterDataViewModel<TInfo, T> : HierarchicalMasterDataViewModel<TInfo, T> where TInfo : AcmpData where T : AcmpData
    {
        /// <summary>
        /// Set in InitializeAsync from the SelectContext parameter. It is null when that parameter
        /// is missing or of another type.
        /// </summary>
        private SelectContext context;

        public ICommand SaveSelectionCommand { get; }

        public SelectMasterDataViewModel(
            INavigationService navigationService,
            IHardwareNavigation hardwareNavigation,
            HierarchicalMasterDataViewModelOptions<TInfo, T> options)
            : base(navigationService, hardwareNavigation, options)
        {
            SaveSelectionCommand = new DelegateCommand(async () => {
                // Each selected item goes through ConvertItem, and the whole array is handed to
                // the context in one call. The page goes back only after the context finishes.
                AcmpData[] selection = SelectedItems.Select(i => ConvertItem(i as TInfo)).ToArray();
                await context.HandleMultiple(selection);
                await NavigationService.GoBackAsync();
            });
        }

        protected override async Task OnItemTapped(TInfo item)
        {
            using (Logger.TrackMethod())
            {
                Logger.LogObject(item, "Tapped Item");

                // A single tap hands one converted item to the context and then returns to the
                // previous page.
                await context.Handle(ConvertItem(item));
                await NavigationService.GoBackAsync();
            }
        }
        protected virtual TInfo ConvertItem(TInfo item)
        {
            return item;
        }

        public override async Task InitializeAsync(INavigationParameters parameters)
        {
            // The context is read before base initialization, so it is already set if the base
            // loads and filters items there.
            if (!parameters.TryGetValue("SelectContext", out context))
                Logger.LogWarning("Missing or invalid navigation parameter for SelectContext");

            await base.InitializeAsync(parameters);
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // A Multiselect value sets both flags. Without it only AllowMultiSelect is reset, and
            // IsMultiSelect keeps its previous value.
            if (parameters.TryGetValue("Multiselect", out bool multiSelect))
            {
                AllowMultiSelect = multiSelect;
                IsMultiSelect = multiSelect;
            }
            else
            {
                AllowMultiSelect = false;
            }

            RaisePropertyChanged(nameof(AllowMultiSelect));
            RaisePropertyChanged(nameof(IsMultiSelect));
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            if (parameters != null)
            {
                // The ContainsKey check keeps FromSelect, with a null value, as a single entry
                // even when a subclass or caller has already added it.
                if (!parameters.ContainsKey("FromSelect"))
                {
                    parameters.Add("FromSelect", null);
                }
            }

            base.OnNavigatedFrom(parameters);
        }

        protected override async Task OnScanFinished(IBarcodeScanResult result)
        {
            // Failed scans are ignored. The parsed text of a successful scan becomes search
            // criteria, and the out value from parsing is discarded.
            if (result.Success)
            {
                await Search(CreateCriteria(result.ParseText(out string _)), false, false);
            }
        }

        protected override IEnumerable<TInfo> Filter(IEnumerable<TInfo> items)
        {
            // Applies only when the context's item is of the listed type; otherwise the base
            // filter sees all items.
            if (context?.Item is TInfo selectedItem)
            {
                var ids = items.Where(x => x.ParentId == selectedItem.Id).Select(x => x.Id).ToArray();
                if (ids.Length != 0)
                {
                    var invisibleItems = new HashSet<Guid>();
                    invisibleItems.Add(selectedItem.Id);

                    // Depth-first walk starting from the direct children: each popped id is hidden
                    // and its own children are pushed. Example: selected A with child B and
                    // grandchild C hides A, B and C.
                    var next = new Stack<Guid>(ids);
                    while (next.Count > 0)
                    {
                        var currentItem = next.Pop();

                        invisibleItems.Add(currentItem);

                        foreach (var i in items.Where(x => x.ParentId == currentItem))
                        {
                            next.Push(i.Id);
                        }
                    }

                    return base.Filter(items.Where(x => !invisibleItems.Contains(x.Id)));
                }
                else
                {
                    // With no children, only the selected item itself is removed.
                    return base.Filter(items.Where(x => x.Id != selectedItem.Id));
                }
            }

            return base.Filter(items);
        }
    }
}
