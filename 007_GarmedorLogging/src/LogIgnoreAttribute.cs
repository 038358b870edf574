namespace Garmedor.Logging
{
    using System;

    /// <summary>
    /// This attribute can be used in classes that use the ObjectDumper to mark properties that will be ignored for dumping.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class LogIgnoreAttribute : Attribute
    {
        /// <summary>
        ///  Initializes a new instance of the <see cref="LogIgnoreAttribute"/> class.
        /// </summary>
        public LogIgnoreAttribute()
            : base()
        {
        }
    }
}
