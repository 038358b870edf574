/*
 * Builds a tabbed location detail screen entirely in code: page properties bind to a view model
 * that Prism auto-wires, three converters are registered as page resources, toolbar items for
 * delete, edit and duplicate are added, and three tabs follow (general details, assets,
 * subelements). All visual elements bind by string path against the inherited binding context, so
 * the view model must expose paths such as Item, ActivityState.IsBusy and SubItemsHandler. Other
 * templates and converters are fetched through FindResource, which searches the page resources
 * before the application resources. Once the tabs exist, the sub-item list is registered by name
 * in the page's name scope.
 */
using Garmedor.Acmp.App.Extensions.Markup.Localization;
using Garmedor.Acmp.App.Converter;
using Garmedor.Xamarin;
using Garmedor.Acmp.App.Converter.ImageConverter;
using Garmedor.Xamarin.Controls;
using Prism.Behaviors;
using Prism.Mvvm;
using Garmedor.Acmp.App.Views.Assets;
using System;
using System.IO;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using IosPage = Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page;

namespace Garmedor.Acmp.App.Views.MasterData.Locations
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LocationDetailsPage : TabbedPage
    {
        /// <summary>
        /// Assigned only inside CreateSubelementsPage, so it stays null until that tab has been
        /// built.
        /// </summary>
        private CollectionView SubCostCentersListView;

        public LocationDetailsPage ()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Order matters here: the subelements tab must be created before the name-scope
        /// registration at the end, otherwise the list field is still null when it is registered.
        /// </summary>
        private void InitializeComponent()
        {
            var contactPersonsLinkConverter = new MasterDataToContactPersonsLinkConverter();
            var membersLinkConverter = new MasterDataToMembersLinkConverter();
            var sortDirectionIconConverter = new SortDirectionIconConverter();

            this.SetBinding(TitleProperty, "Title");
            SetValue(IosPage.UseSafeAreaProperty, true);
            SetValue(ViewModelLocator.AutowireViewModelProperty, true);
            this.SetBinding(IsBusyProperty, "ActivityState.IsBusy");
            SetValue(NavigationPage.BackButtonTitleProperty, Translate("BackButtonCaption"));

            Resources.Add("MasterDataToContactPersonsLinkConverter", contactPersonsLinkConverter);
            Resources.Add("MasterDataToMembersLinkConverter", membersLinkConverter);
            Resources.Add("SortDirectionIconConverter", sortDirectionIconConverter);

            ToolbarItems.Add(CreateToolbarItem("DeleteItemCommand", "delete.png"));
            ToolbarItems.Add(CreateToolbarItem("EditItemCommand", "edit.png"));
            ToolbarItems.Add(CreateToolbarItem("DuplicateItemCommand", "duplicate.png"));

            Children.Add(CreateGeneralPage(membersLinkConverter, contactPersonsLinkConverter));
            Children.Add(CreateAssetsPage());
            Children.Add(CreateSubelementsPage(sortDirectionIconConverter));

            var nameScope = NameScope.GetNameScope(this) ?? new NameScope();
            NameScope.SetNameScope(this, nameScope);
            nameScope.RegisterName("SubCostCentersListView", SubCostCentersListView);
        }

        private ContentPage CreateGeneralPage(IValueConverter membersLinkConverter, IValueConverter contactPersonsLinkConverter)
        {
            var details = new StackLayout { Padding = new Thickness(15) };

            // Each call adds a caption, a bound value label and a one-pixel separator, in that
            // order.
            AddDetail(details, "Name", "Item.Name", null);
            AddDetail(details, "Path", "Item.FullPath", null);
            AddDetail(details, "Description", "Item.Description", null);
            // Only the location kind goes through a converter; "TranslateValue" is not added by
            // this page, so it has to come from the page or application resources.
            AddDetail(details, "LocationKind", "Item.LocationKind", (IValueConverter)FindResource("TranslateValue"));

            details.Children.Add(new Label { Text = Translate("Address") });

            var addressLabel = new Label { LineBreakMode = LineBreakMode.WordWrap };
            addressLabel.SetDynamicResource(VisualElement.StyleProperty, "LinkLabelValue");
            // The shown text is formatted by AddressValueConverter, but the tap below passes the
            // raw Item.Address to MapCommand.
            addressLabel.SetBinding(Label.TextProperty, new Binding("Item.Address", converter: (IValueConverter)FindResource("AddressValueConverter")));
            var mapTap = new TapGestureRecognizer();
            mapTap.SetBinding(TapGestureRecognizer.CommandProperty, "MapCommand");
            mapTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, "Item.Address");
            addressLabel.GestureRecognizers.Add(mapTap);
            details.Children.Add(addressLabel);

            // Both buttons bind their text to the whole Item, and the converter builds the caption
            // from it.
            details.Children.Add(CreateLinkButton("ShowMembersCommand", membersLinkConverter));
            details.Children.Add(CreateLinkButton("ShowContactPersonsCommand", contactPersonsLinkConverter));

            var refreshView = new OneWayRefreshView();
            refreshView.SetBinding(RefreshView.CommandProperty, "RefreshDetailsCommand");
            // The busy flag flows only from view model to view, so the spinner follows
            // ActivityState.IsBusy while pull-to-refresh runs RefreshDetailsCommand.
            refreshView.SetBinding(OneWayRefreshView.IsRefreshingOneWayProperty, "ActivityState.IsBusy", BindingMode.OneWay);
            refreshView.Content = new ContentView { Content = new ScrollView { Content = details } };

            return new ContentPage
            {
                Title = Translate("General"),
                IconImageSource = CreateIosTabIcon("general_tab.png"),
                Content = refreshView
            };
        }

        private ContentPage CreateAssetsPage()
        {
            var page = new ContentPage
            {
                Title = Translate("Assets"),
                IconImageSource = CreateIosTabIcon("assets_tab.png")
            };
            // The assets list is initialized when the tab appears, not when the page is
            // constructed.
            page.Behaviors.Add(CreateAppearingBehavior("AssetsList.InitializeCommand"));
            page.Content = new AssetsView();
            return page;
        }

        private ContentPage CreateSubelementsPage(IValueConverter sortDirectionIconConverter)
        {
            var page = new ContentPage
            {
                Title = Translate("Subelements"),
                IconImageSource = CreateIosTabIcon("subordinated_locations_tab.png")
            };
            // Sub-items are likewise loaded lazily, on the first and every later Appearing of this
            // tab.
            page.Behaviors.Add(CreateAppearingBehavior("SubItemsHandler.InitializeSubItemsCommand"));

            var sortLabel = new Label
            {
                Margin = new Thickness(10, 0, 5, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center
            };
            sortLabel.SetBinding(Label.TextProperty, "SubItemsHandler.CurrentSortString");

            var sortButton = new ImageButton
            {
                Padding = new Thickness(12),
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.End
            };
            sortButton.SetBinding(ImageButton.CommandProperty, "SubItemsHandler.SortChangeCommand");
            // The icon comes from the SortInverted flag through the converter passed in from
            // InitializeComponent.
            sortButton.SetBinding(ImageButton.SourceProperty, new Binding("SubItemsHandler.SortInverted", converter: sortDirectionIconConverter));

            var sortBar = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                Children = { sortLabel, sortButton }
            };

            // CollectionView shows this view in place of the list while SubItems is null or empty.
            var emptyView = new StackLayout
            {
                Children =
                {
                    new Label
                    {
                        HorizontalOptions = LayoutOptions.Center,
                        HorizontalTextAlignment = TextAlignment.Center,
                        LineBreakMode = LineBreakMode.WordWrap,
                        Text = Translate("Msg_NoLocations"),
                        VerticalOptions = LayoutOptions.FillAndExpand
                    }
                }
            };

            // FindResource throws if "LocationItemTemplate" is in neither the page nor the
            // application resources.
            SubCostCentersListView = new CollectionView
            {
                StyleId = "SubCostCentersListView",
                ItemTemplate = (DataTemplate)FindResource("LocationItemTemplate")
            };
            SubCostCentersListView.SetBinding(ItemsView.ItemsSourceProperty, "SubItemsHandler.SubItems");
            // TwoWay lets a tap update the handler's SelectedItem and lets the handler clear or
            // change the selection shown.
            SubCostCentersListView.SetBinding(SelectableItemsView.SelectedItemProperty, "SubItemsHandler.SelectedItem", BindingMode.TwoWay);
            SubCostCentersListView.SelectionMode = SelectionMode.Single;
            SubCostCentersListView.VerticalOptions = LayoutOptions.FillAndExpand;
            SubCostCentersListView.EmptyView = emptyView;

            var listRefreshView = new OneWayRefreshView();
            listRefreshView.SetBinding(RefreshView.CommandProperty, "SubItemsHandler.LoadSubItemsCommand");
            listRefreshView.SetBinding(OneWayRefreshView.IsRefreshingOneWayProperty, "ActivityState.IsBusy", BindingMode.OneWay);
            listRefreshView.Content = new StackLayout { Children = { SubCostCentersListView } };

            page.Content = new StackLayout { Children = { sortBar, listRefreshView } };
            return page;
        }

        /// <summary>
        /// With a null converter the binding shows the raw value of valuePath.
        /// </summary>
        private static void AddDetail(StackLayout layout, string captionKey, string valuePath, IValueConverter converter)
        {
            layout.Children.Add(new Label { Text = Translate(captionKey) });

            var valueLabel = new Label();
            valueLabel.SetDynamicResource(VisualElement.StyleProperty, "LabelValue");
            valueLabel.SetBinding(Label.TextProperty, new Binding(valuePath, converter: converter));
            layout.Children.Add(valueLabel);

            var separator = new BoxView
            {
                HeightRequest = 1,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            separator.SetDynamicResource(BoxView.ColorProperty, "Material.Color.SecondaryVariant");
            layout.Children.Add(separator);
        }

        private static Button CreateLinkButton(string commandPath, IValueConverter textConverter)
        {
            var button = new Button();
            button.SetBinding(Button.CommandProperty, commandPath);
            // Both link buttons share the same visibility flag, so they are shown or hidden
            // together.
            button.SetBinding(VisualElement.IsVisibleProperty, "IsNewMemberlistAvailable");
            button.SetBinding(Button.TextProperty, new Binding("Item", converter: textConverter));
            button.SetDynamicResource(Button.TextColorProperty, "Material.Color.OnPrimary");
            return button;
        }

        private static ToolbarItem CreateToolbarItem(string commandPath, string iconFile)
        {
            // The command path doubles as the automation id, for example "EditItemCommand", so
            // each toolbar item can be located distinctly.
            var item = new ToolbarItem { AutomationId = commandPath };
            item.SetBinding(MenuItem.CommandProperty, commandPath);

            // The tint color is a dynamic resource, so a theme change recolors the icon without
            // rebuilding the toolbar.
            var icon = new TintedImageSource();
            icon.SetValue(TintedImageSource.SourceProperty, ImageSource.FromFile(iconFile));
            ((IDynamicResourceHandler)icon).SetDynamicResource(TintedImageSource.ColorProperty, "Material.Color.OnPrimary");
            item.SetValue(MenuItem.IconImageSourceProperty, icon);
            return item;
        }

        private static EventToCommandBehavior CreateAppearingBehavior(string commandPath)
        {
            var behavior = new EventToCommandBehavior();
            behavior.SetBinding(EventToCommandBehavior.CommandProperty, commandPath);
            behavior.EventName = "Appearing";
            return behavior;
        }

        private static FileImageSource CreateIosTabIcon(string file)
        {
            // For "general_tab.png" this returns a file image on iOS and null on any other
            // platform, so tab icons appear only on iOS.
            return Device.RuntimePlatform == Device.iOS ? new FileImageSource { File = file } : null;
        }

        private static string Translate(string key)
        {
            // The markup extension is called without a service provider, and its result is cast to
            // string.
            return (string)new TranslateExtension { Text = key }.ProvideValue(null);
        }

        private object FindResource(string key)
        {
            // Page resources win over application resources with the same key; if neither has the
            // key, the application dictionary's indexer throws.
            if (Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            return Application.Current.Resources[key];
        }
    }
}
