/*
 * Lets a node parse values from string or object data and compose them back to text.
 */
namespace Garmedor.Xamarin.Prism.ControlsGenerator.Interfaces
{
    public interface IParsable
    {
        bool TryParseAcmpData(string value);
        bool TryParseAcmpData(object value);
        string Compose();
        bool OptionalInput { get; }
        bool EnableInput { get; set; }
    }
}
