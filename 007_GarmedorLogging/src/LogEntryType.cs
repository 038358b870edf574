namespace Garmedor.Logging
{
    /// <summary>
    /// Differentiation of log message's type.
    /// </summary>
    public enum LogEntryType
	{
		/// <summary>
		/// The values start at 1, so 0 is not a defined entry type.
		/// </summary>
		Message = 1,
		Object = 2,
		Exception = 3,
		EnterMethod = 4,
		LeaveMethod = 5,
		Variable = 6
	}
}
