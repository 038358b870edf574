namespace Garmedor.Acmp.Data
{
    public enum DueStatus
    {
        /// <summary>
        ///     Not yet reached.
        /// </summary>
        Pending = 0,

        /// <summary>
        ///     Reached with resolved variables.
        /// </summary>
        ReachedAndVariablesResolved,

        /// <summary>
        ///     Reached with unresolved variables.
        /// </summary>
        ReachedButVariablesUnresolved
    }
}
