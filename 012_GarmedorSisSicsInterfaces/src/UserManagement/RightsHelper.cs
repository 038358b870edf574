namespace Garmedor.Sis.Sics.Interfaces.UserManagement
{
    public static class RightsHelper
    {
        /// <summary>
        /// The full name of a right from its parts, joined by '_' like "Sifs_Upload" (SifsRights).
        /// </summary>
        public static string BuildPath(string[] parts) => string.Join("_", parts);
    }
}
