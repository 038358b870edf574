namespace Garmedor.Utility
{
    /// <summary>
    /// A function that maps its input to a result and tells whether it could.
    /// </summary>
    public delegate bool TryFunc<in TIn, TOut>(TIn input, out TOut result);
}
