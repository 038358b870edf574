/*
 * QR login data extended with a TCP logging switch and target.
 */
namespace Garmedor.Acmp.App.Models
{
    public class QaTestingFileData : LoginQrCodeData
    {
        public bool EnableTcpLogging { get; set; }

        public string TcpLoggingTarget { get; set; }
    }
}
