/*
 * Holds the editable login form state: server addresses, port, user, password, domain and
 * credential type. Each setter stores the value and reports the property name through a callback
 * that the owner passes in, so the class raises no events itself. The state can be filled from a
 * scanned QR payload or from stored connection settings. GetCode turns the current values back
 * into that JSON payload, leaving out the password and credential type.
 */
using Garmedor.Acmp.App.Libs.Interfaces.Settings;
using Garmedor.Acmp.App.Libs.Models;
using Newtonsoft.Json;
using System;

namespace Garmedor.Acmp.App.Models
{
    public class LoginInformation
    {
        private string password;
        private string acmpServerId;
        private string sicsServer;
        private CredentialType credentialType;
        private string domainName;
        private string acmpServer;
        private string user;
        /// <summary>
        /// Called by every setter with the changed property's name. It must be non-null before any
        /// setter runs, including during the settings constructor.
        /// </summary>
        private Action<string> raisePropertyChanged;
        /// <summary>
        /// Default port, kept until a scan or the stored settings replace it.
        /// </summary>
        private int sicsPort = 3950;

        public LoginInformation(Action<string> raisePropertyChanged)
        {
            this.raisePropertyChanged = raisePropertyChanged;
        }

        /// <summary>
        /// Fills the fields right away, so raisePropertyChanged fires for each changed value while
        /// the object is still being constructed.
        /// </summary>
        public LoginInformation(Action<string> raisePropertyChanged, IConnectionSettings connectionSettings)
        {
            this.raisePropertyChanged = raisePropertyChanged;
            InitFromConnectionSettings(connectionSettings);
        }

        public string SicsServer
        {
            get => sicsServer;
            set
            {
                if (sicsServer != value)
                {
                    sicsServer = value;
                    raisePropertyChanged(nameof(SicsServer));
                }
            }
        }

        public int SicsPort
        {
            get => sicsPort;
            set
            {
                if (sicsPort != value)
                {
                    sicsPort = value;
                    raisePropertyChanged(nameof(SicsPort));
                }
            }
        }

        public string AcmpServer
        {
            get => acmpServer;
            set
            {
                if (acmpServer != value)
                {
                    acmpServer = value;
                    raisePropertyChanged(nameof(AcmpServer));
                }
            }
        }

        public string User
        {
            get => user;
            set
            {
                if (user != value)
                {
                    user = value;
                    raisePropertyChanged(nameof(User));
                }
            }
        }

        public string Password
        {
            get => password;
            set
            {
                // Null is ignored, so a cleared password must be passed as an empty string, which
                // both Init methods do.
                if (value != null && password != value)
                {
                    password = value;
                    raisePropertyChanged(nameof(Password));
                }
            }
        }

        public string AcmpServerId
        {
            get => acmpServerId;
            // Unlike most setters here, this one raises the callback even when the value is
            // unchanged.
            set
            {
                acmpServerId = value;
                raisePropertyChanged(nameof(AcmpServerId));
            }
        }

        public CredentialType CredentialType
        {
            get => credentialType;
            set
            {
                credentialType = value;
                // DomainName is reported too, so anything bound to it is re-read when the
                // credential type switches. Both notifications fire on every set, changed or not.
                raisePropertyChanged(nameof(DomainName));
                raisePropertyChanged(nameof(CredentialType));
            }
        }

        public string DomainName
        {
            get => domainName;
            set
            {
                if (domainName != value)
                {
                    domainName = value;
                    raisePropertyChanged(nameof(DomainName));
                }
            }
        }

        /// <summary>
        /// Serializes this object into a JSON string to be used for the QR-Code
        /// </summary>
        public string GetCode()
        {
            // The password and credential type are not written; InitFromScanData infers the type
            // from whether Domain is empty.
            var qrCodeData = new LoginQrCodeData { Acmp = AcmpServer, Domain = DomainName, Port = SicsPort, Sics = SicsServer, Username = User, AcmpServerId = AcmpServerId };

            return JsonConvert.SerializeObject(qrCodeData);
        }

        public void InitFromScanData(LoginQrCodeData loginData)
        {
            SicsServer = loginData.Sics;
            SicsPort = loginData.Port;
            AcmpServer = loginData.Acmp;
            // Example: a Domain of null or "" gives AcmpCredentials, and a Domain of "corp" gives
            // DomainCredentials.
            CredentialType = string.IsNullOrEmpty(loginData.Domain) ? CredentialType.AcmpCredentials : CredentialType.DomainCredentials;
            DomainName = loginData.Domain;
            User = loginData.Username;
            AcmpServerId = loginData.AcmpServerId;
            // Clears any password left from an earlier login, since the payload never carries one.
            Password = string.Empty;
        }

        public void InitFromConnectionSettings(IConnectionSettings connectionSettings)
        {
            SicsServer = connectionSettings.LastUsedSicsServer;
            SicsPort = connectionSettings.LastUsedSicsPort;
            AcmpServer = connectionSettings.LastUsedAcmpServer;
            AcmpServerId = connectionSettings.LastUsedAcmpServerId;
            User = connectionSettings.LastUsedUserName;
            Password = string.Empty;//Do not init the password
            // CredentialType is set before DomainName, so the DomainName notification it raises is
            // followed by the real domain update.
            CredentialType = connectionSettings.LastCredentialType;
            DomainName = connectionSettings.LastUsedDomain;
        }
    }
}
