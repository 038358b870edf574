/*
 * Generic IFactory that builds each instance through TImplementation's parameterless constructor.
 */
namespace Garmedor.Xamarin
{
    public class Factory<T, TImplementation> : IFactory<T>
        where TImplementation : T, new()
    {
        public T Create()
        {
            return new TImplementation();
        }
    }
}
