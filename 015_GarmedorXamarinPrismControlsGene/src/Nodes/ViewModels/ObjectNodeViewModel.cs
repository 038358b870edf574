/*
 * Groups child nodes under one tappable entry. Tapping forwards to the Tapped event, and toggling
 * edit mode cascades to every child.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Garmedor.Xamarin.Prism.ControlsGenerator.Models;
using Prism.Commands;

namespace Garmedor.Xamarin.Prism.ControlsGenerator.Nodes.ViewModels
{
    public class ObjectNodeViewModel : NodeViewModel
    {
        public ObservableCollection<NodeViewModel> Properties { get; } = new ObservableCollection<NodeViewModel>();

        public ICommand TappedCommand { get; }

        public event Action Tapped;

        public ObjectNodeViewModel()
        {
            this.TappedCommand = new DelegateCommand( () =>
            {
                // Nothing happens when no handler is attached.
                this.Tapped?.Invoke();
            } );
        }

        protected override void OnToggleEdit()
        {
            // Each child flips its own IsEditable and runs its own hook, so nested objects toggle
            // recursively.
            foreach( var item in this.Properties )
            {
                item.ToggleEdit();
            }
        }
    }
}
