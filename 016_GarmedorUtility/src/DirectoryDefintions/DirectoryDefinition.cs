using System.IO;

namespace Garmedor.Utility.DirectoryDefintions
{
    /// <summary>
    /// A work directory of the Garmedor programs; created on construction when asked.
    /// </summary>
    public class DirectoryDefinition
    {
        public string DirectoryPath { get; }

        public DirectoryDefinition(string directoryPath, bool createDirectory)
        {
            DirectoryPath = directoryPath;
            if (createDirectory)
            {
                Directory.CreateDirectory(directoryPath);
            }
        }

        /// <summary>
        /// The path of a subdirectory of this one.
        /// </summary>
        public string CreateDirectoryPath(string name) => Path.Combine(DirectoryPath, name);
    }
}
