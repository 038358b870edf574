using System;

namespace Garmedor.Xamarin.Essentials
{
    /// <summary>
    /// Thrown by the dial service for a number that cannot be dialled.
    /// </summary>
    public class InvalidPhoneNumberException : Exception
    {
        public InvalidPhoneNumberException(string phoneNumber, Exception innerException = null)
            : base($"'{phoneNumber}' is not a valid phone number.", innerException)
        {
            PhoneNumber = phoneNumber;
        }

        public string PhoneNumber { get; }
    }
}
