using System;
using System.IO;

namespace Garmedor.Utility.DirectoryDefintions
{
    /// <summary>
    /// The "Garmedor" directories under the machine's program data and the user's application data.
    /// </summary>
    public static class GarmedorDirectories
    {
        public const string DirectoryName = "Garmedor";

        public static class ProgramDataDirectory
        {
            public static DirectoryDefinition GarmedorDirectory { get; } = new DirectoryDefinition(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), DirectoryName), false);
        }

        public static class AppDataDirectory
        {
            public static DirectoryDefinition GarmedorDirectory { get; } = new DirectoryDefinition(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), DirectoryName), false);
        }
    }
}
