/*
 * Enumerates the client kinds, each pinned to an explicit number from 0 through 11.
 */
namespace Garmedor.Acmp.PublicApi.Data
{
    public enum TClientType_V1
    {
        /// <summary>
        /// Because numbers are explicit, a new kind can take 12 without shifting existing values.
        /// </summary>
        ctApplication = 0,
        ctService = 1,
        ctOneScanClient = 2,
        ctManualClient = 3,
        ctADImported = 4,
        ctLinuxXML = 5,
        ctMacOsXML = 6,
        ctMobileClientAndroid = 7,
        ctMobileClientiOS = 8,
        ctMobileClientWindows = 9,
        ctNoClient = 10,
        ctNetworkBootClient = 11,
    }
}
