/*
 * Login fields carried in the QR code JSON; GetCode writes them and InitFromScanData reads them.
 */
namespace Garmedor.Acmp.App.Models
{
    public class LoginQrCodeData
    {
        public string Sics { get; set; }
        public int Port { get; set; }
        public string Acmp { get; set; }
        public string Domain { get; set; }
        public string Username { get; set; }
        public string AcmpServerId { get; set; }
    }
}
