using System;
using System.Linq;
using Garmedor.Xamarin.DeviceServices;
using Xamarin.Essentials;

namespace Garmedor.Xamarin.Essentials.DeviceServices
{
    /// <summary>
    /// Opens the device's phone dialer with a number.
    /// </summary>
    public class DialService : IDialService
    {
        private const string Separators = "+-()/. ";

        /// <summary>
        /// A number is dialled when it has a digit and nothing but digits and separators (e.g.
        /// "+49 (0)123 456-78"); otherwise InvalidPhoneNumberException. A device without a dialer
        /// throws a NotSupportedException.
        /// </summary>
        public void Open(string phoneNumber)
        {
            if (string.IsNullOrWhiteSpace(phoneNumber) || !phoneNumber.Any(char.IsDigit) ||
                !phoneNumber.All(c => char.IsDigit(c) || Separators.IndexOf(c) >= 0))
            {
                throw new InvalidPhoneNumberException(phoneNumber);
            }

            try
            {
                PhoneDialer.Open(phoneNumber);
            }
            catch (ArgumentException ex)
            {
                throw new InvalidPhoneNumberException(phoneNumber, ex);
            }
        }
    }
}
