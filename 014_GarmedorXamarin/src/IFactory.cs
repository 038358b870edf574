namespace Garmedor.Xamarin
{
    /// <summary>
    /// Wrapper interface for a factory method
    /// </summary>
    public interface IFactory<out T>
    {
        /// <summary>
        /// Each call produces a T; covariance lets IFactory&lt;Derived&gt; serve as
        /// IFactory&lt;Base&gt;.
        /// </summary>
        T Create();
    }
}
