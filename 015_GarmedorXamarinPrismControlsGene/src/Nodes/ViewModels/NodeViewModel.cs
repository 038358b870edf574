/*
 * Base for every node in the generated form. It holds the display name, a modified flag, a
 * validity answer that defaults to true, and an edit toggle that subclasses can hook.
 */
using Garmedor.Xamarin.Prism.ControlsGenerator.Interfaces;
using Prism.Mvvm;

namespace Garmedor.Xamarin.Prism.ControlsGenerator.Nodes.ViewModels
{
    public abstract class NodeViewModel : BindableBase
    {
        public string Name { get; set; }

        public bool IsEditable { get; private set; }

        public void ToggleEdit()
        {
            // The hook runs before the flag flips, so an override still sees the old IsEditable.
            this.OnToggleEdit();
            this.IsEditable = !this.IsEditable;
            this.RaisePropertyChanged( nameof( this.IsEditable ) );
        }

        protected virtual void OnToggleEdit()
        {
        }

        public bool IsModified { get; set; }

        public virtual bool Valid => true;
    }
}
