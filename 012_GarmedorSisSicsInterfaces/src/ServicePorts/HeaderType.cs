namespace Garmedor.Sis.Sics.Interfaces.ServicePorts
{
    /// <summary>
    /// The value of a header's "HeaderType" field, in the order of a handshake: the server is
    /// ready, the client asks, the server may send a salt, the client answers with a hash, the
    /// server acknowledges or refuses.
    /// </summary>
    public enum HeaderType
    {
        ConnectionReady,
        ConnectionRequest,
        ConnectionSalt,
        ConnectionHash,
        ConnectionAck,
        ConnectionRefused
    }
}
