/*
 * Shows a ticket's details as tabs that can be hosted as window content, and passes one shared
 * ViewModelInstance to whichever tab is selected. OnNavigatingTo creates a cancellation source and
 * then calls InitializeAsync. InitializeAsync stores the navigation parameters on the instance,
 * launches the binding context, and initializes the current tab. Later tab switches and
 * colour-scheme messages reuse that instance. LoadDataTemplate builds the menu header row from
 * PageConfig bindings.
 */
using System;
using System.Collections.Generic;
using Acr.UserDialogs;
using Garmedor.Acmp.PublicApi;
using Garmedor.Acmp.App.Services;
using Garmedor.Acmp.App.Interfaces.UI;
using Xamarin.Essentials;
using Xamarin.Forms;
using Garmedor.Acmp.App.Controller.Backend;
using Garmedor.Acmp.PublicApi.ResourceRepresentations;
using Prism.Navigation;
using System.Threading.Tasks;
using Garmedor.Acmp.Apis.v1.TicketLinking;
using Garmedor.Serialization;
using Prism.Commands;
using Prism.Events;
using Garmedor.Xamarin.Controls;
using Garmedor.Xamarin;
using Garmedor.Xamarin.Prism.ControlsGenerator;
using Garmedor.Xamarin.Prism.Mvvm;
using Garmedor.Acmp.App.Services.Cache;
using Garmedor.Acmp.App.Views.TicketManagement.Detail;

namespace Garmedor.Acmp.App.Views.TicketManagement
{
    public partial class HdTicketDetailsPage : TabbedPage
    {
        public HdTicketDetailsPage()
        {
            InitializeComponent();

            NavigationPage.SetTitleIconImageSource(this, "ticket_edit_white.png");

            ColorSchemeChanged();

            // When the colour scheme changes, the page refreshes the Activities tab only while it
            // is window content, lifecycle-enabled and showing that tab; other tabs are not
            // refreshed.
            MessagingCenter.Subscribe<Application, ColorScheme>(this, AppConstants.ApplicationEvent.COLOR_SCHEME_CHANGED, (sender, args) =>
            {
                if (IsWindowContent)
                {
                    if (this.IsWindowContent && this.IsLifecycleEnabled && this.CurrentPage is ActivitiesPage detailsPage)
                        detailsPage.ActivitiesViewModel.RefreshCommand.Execute(null);
                }
            });
        }

        protected override void OnCurrentPageChanged()
        {
            base.OnCurrentPageChanged();

            // Each newly selected tab is initialized with the same Instance, so every tab sees the
            // parameters set by InitializeAsync.
            if (IsWindowContent && this.IsLifecycleEnabled)
                (this.CurrentPage as IControllablePage)?.InitializeAsync(this.Instance);
        }

        /// <summary>
        /// Maps a tab to its position: an HdTicketDetailsPage gives 0, and any other page, such as
        /// an ActivitiesPage, gives 1.
        /// </summary>
        protected virtual int GetTabIndex(Page tab)
        {
            switch (tab)
            {
                case HdTicketDetailsPage detailPage: return 0;
                default: return 1;
            }
        }

        /// <summary>
        /// Tints the page icon with the theme's OnBackground colour, but only if the icon is a
        /// TintedImageSource.
        /// </summary>
        private void ColorSchemeChanged()
        {
            if (this.IconImageSource is TintedImageSource tintedSource)
                tintedSource.Color = this.GetResourceColor("Material.Color.OnBackground");
        }

        public INavigationParameters Parameters;

        public ViewModelInstance Instance { get; private set; }

        public void OnInitialized(ViewModelInstance instance)
        {
            this.Instance = instance;
        }

        private System.Threading.CancellationTokenSource _cancelSource;

        public async void OnNavigatingTo(INavigationParameters parameters)
        {
            if (parameters != null && this.IsWindowContent)
            {
                // InitializeAsync reads this source's token, so it has to exist before that call;
                // a new source is created on every navigation.
                _cancelSource = new System.Threading.CancellationTokenSource();
                await this.InitializeAsync(parameters);
            }
        }

        public async Task InitializeAsync(INavigationParameters parameters)
        {
            if (!this.IsWindowContent)
                return;

            // A missing instance is created on first use, and the parameters are then written
            // again, so an existing instance always gets the latest parameters.
            if (this.Instance == null)
                this.Instance = new ViewModelInstance() { Parameters = parameters };
            this.Instance.Parameters = parameters;

            // The view model's launch finishes before any tab is initialized, so tabs never see a
            // half-launched view model.
            if (this.BindingContext is IWindowContent content)
            {
                await content.LaunchAsync(_cancelSource.Token);
            }

            this.OnInitialized(this.Instance);
            // The current tab is initialized only in the Content lifecycle state; in other states,
            // tabs are initialized later through OnCurrentPageChanged.
            if(this.LifecycleState == ViewLifecycle.Content)
                (this.CurrentPage as IControllablePage)?.InitializeAsync(this.Instance);
        }


        #region Windows Content
        public List<PageConfig> MenuItems { get; set; }


        public bool IsWindowContent { get; set; }

        public DataTemplate WindowContentHeaderTemplate { get; set; }

        /// <summary>
		/// Loads the Header DataTemlate for a MasterDetail windows content.
		/// </summary>
		/// <returns>The data template.</returns>
		DataTemplate LoadDataTemplate()
        {
            return new DataTemplate(() =>
            {
                Image image = new Image() { HeightRequest = 35 };

                var imageSource = new TintedImageSource();
                imageSource.SetBinding(TintedImageSource.SourceProperty, nameof(Views.TicketManagement.PageConfig.IconResource));
                imageSource.SetDynamicResource(TintedImageSource.ColorProperty, "Material.Color.OnBackground");
                image.Source = imageSource;

                var name = new Label { FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)) };
                name.SetBinding(Label.TextProperty, nameof(Views.TicketManagement.PageConfig.Title));
                name.VerticalOptions = LayoutOptions.FillAndExpand;
                name.VerticalTextAlignment = TextAlignment.Center;

                // The first column's width is 0.1 star against 1 star, so the icon gets about 9%
                // of the row (0.1 / 1.1) and the title gets the rest.
                var grid = new Grid
                {
                    Margin = new Thickness(0, 5, 0, 5),
                    Padding = new Thickness(15, 10),
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = new GridLength(0.1, GridUnitType.Star) },
                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                    },
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };

                grid.Children.Add(image);

                // The image stays in the default column 0, and the title goes in column 1.
                Grid.SetColumn(name, 1);
                grid.Children.Add(name);

                return new ViewCell
                {
                    View = grid
                };
            });
        }
        #endregion
    }
}
