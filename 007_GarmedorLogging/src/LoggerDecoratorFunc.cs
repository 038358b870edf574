namespace Garmedor.Logging
{
    /// <summary>
    /// A function type that accepts a message string to produce the tagged message according to the scope in which it is called.
    /// </summary>
    public delegate string LoggerDecoratorFunc(string message);
}
