/*
 * Reports a download's state and progress under its operation id.
 */
namespace Garmedor.Sis.Sics.Clients.Sifs
{
    public delegate void DownloadStatusChangedCallback(int opId, DownloadState state, int progress);
}
