namespace Garmedor.Logging
{
    /// <summary>
    /// Contains overall constants used to achieve consistent return values.
    /// </summary>
    public static class LoggerConstants
    {
        /// <summary>
        /// The max depth parameter is set to -1 to indicate that there is no maximum depth limit.
        /// </summary>
        public const int MaxDepthInfinity = -1;
        /// <summary>
        /// Recursively depth of object dumping, when not specified default value is used.
        /// </summary>
        public const int ObjectDumpDefaultMaxDepth = 3;
        /// <summary>
        /// Outputs the maximum number of byte array bytes, if there are more, a message will be logged.
        /// </summary>
        public const int ObjectDumpDefaultByteArrayMaxLength = 10000;
        /// <summary>
        /// The caller file path is set to this, when the file can't be provided.
        /// </summary>
        public const string CallerFilePathNotFound = "[CallerFilePath]";
        /// <summary>
        /// The caller method name is set to this, when the method name can't be provided.
        /// </summary>
        public const string CallerMemberNameNotFound = "[CallerMemberName]";
        /// <summary>
        /// The caller line number is set to this, when the line can't be provided.
        /// </summary>
        public const int CallerLineNumberNotFound = -1;
    }
}
