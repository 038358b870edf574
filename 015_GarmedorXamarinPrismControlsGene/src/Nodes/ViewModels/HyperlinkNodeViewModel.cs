using Garmedor.Utility;
using Garmedor.Xamarin.DeviceServices;
using Garmedor.Xamarin.Prism.ControlsGenerator.Interfaces;
using Prism.Commands;
using System;
using System.Globalization;
using System.Windows.Input;

namespace Garmedor.Xamarin.Prism.ControlsGenerator.Nodes.ViewModels
{
    public class HyperlinkNodeViewModel : ValueNodeViewModel<string>, INodeRequired
    {
        private readonly IHyperlinkService hyperlinkService;

        public ICommand OpenLinkCommand { get; }

        public ICommand ScanCommand { get; set; }
        public bool HasCommand { get; }

        public ScanContext ScanContext { get; }

        public HyperlinkNodeViewModel(IBasePropertyValidator propertyValidator, IHyperlinkService hyperlinkService,bool optionalInput, ICommand scanCommand = null) : base(propertyValidator, optionalInput)
        {
            this.hyperlinkService = hyperlinkService;
            OpenLinkCommand = new DelegateCommand(() => ExecuteOpenLinkCommand());
            ScanCommand = scanCommand;
            // This is computed once from the constructor argument, so assigning ScanCommand later
            // does not change it.
            HasCommand = ScanCommand != null;
            ScanContext = new ScanContext((result) => Value = result);
            // A null property name tells listeners that all properties may have changed.
            RaisePropertyChanged(null);
        }

        private void ExecuteOpenLinkCommand()
        {
            // Parsing always succeeds. An empty Value yields an empty string, which is still
            // handed to OpenUri.
            if (InternalTryParse(Value, AcmpDataCulture, out string result))
            {
                hyperlinkService.OpenUri(result);
            }
        }

        protected override bool InternalTryParse(string value, CultureInfo isCulture, out string result)
        {
            if (!string.IsNullOrEmpty(value))
            {
                // The scheme check ignores case, so an uppercase HTTPS prefix is kept as typed.
                if (value.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || value.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                {
                    result = value;
                    return true;
                }
                else
                {
                    result = "http://" + value;
                    return true;
                }
            }
            else
            {
                result = string.Empty;
                return true;
            }
        }
    }
}
