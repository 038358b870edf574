/*
 * Page model that shows one ExtendedInformation object handed over through navigation.
 */
using System;

using Prism.Navigation;

using Garmedor.Acmp.App.Libs;
using Garmedor.Acmp.App.Models;
using Garmedor.Acmp.App.Models.ViewModelOptions;

namespace Garmedor.Acmp.App.ViewModels
{
    public class ExtendedInformationDisplayPageViewModel : BaseViewModel
    {
        private ExtendedInformation information;
        public ExtendedInformation Information { get => information; set => SetProperty(ref information, value); }

        public ExtendedInformationDisplayPageViewModel(INavigationService navigationService, BaseViewModelOptions options) : base(navigationService, options)
        {

        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            // The object is expected under the MultipleErrorPageError key; without it the page
            // navigates back.
            if (!parameters.TryGetValue<ExtendedInformation>("MultipleErrorPageError", out var error))
            {
                await NavigationService.GoBackAsync();
            }

            Information = error;
        }
    }
}
