/*
 * Contract for a node that can be marked as required by calling Require.
 */
namespace Garmedor.Xamarin.Prism.ControlsGenerator.Interfaces
{
    public interface INodeRequired
    {
        void Require();

    }
}
