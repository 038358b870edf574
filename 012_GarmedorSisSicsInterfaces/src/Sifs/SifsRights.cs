/*
 * Defines a byte-backed operation kind and the right names as string constants.
 */
using System.Security.Principal;

namespace Garmedor.Sis.Sics.Interfaces.Sifs
{
    public enum SifsOperationType : byte
    {
        Download,
        Upload,
        Abort
    }

    public static class SifsRights
    {
        public const string Sifs = "Sifs";
        public const string Upload = "Upload";
        public const string Download = "Download";

        public static class FullPaths
        {
            /// <summary>
            /// Concatenated at compile time: Sifs + "_" + Upload gives "Sifs_Upload"; the download
            /// path follows the same pattern.
            /// </summary>
            public const string Sifs_Upload = Sifs + "_" + SifsRights.Upload;
            public const string Sifs_Download = Sifs + "_" + SifsRights.Download;
        }
    }
}
