/*
 * Result codes stored as a byte, with zero for success and five failure values.
 */
namespace Garmedor.Sis.Sics.Interfaces.Sifs
{
    public enum SifsErrorCode : byte
    {
        Success = 0,
        NoAuthorization = 1,
        FileIdDoesNotExist = 2,
        NotEnoughDiskSpace = 3,
        ChecksumMismatch = 4,
        InternalError = 5
    }

}
