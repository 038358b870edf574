namespace Garmedor.Sis.Sics.Clients.Sifs
{
    /// <summary>
    /// Is called whenever the status of the upload operation changes.
    /// </summary>
    /// <param name="progress">A value between 0 an 100 reflecting the percentage</param>
    public delegate void UploadStatusChangedCallback(int opId, UploadState state, int progress);
}
