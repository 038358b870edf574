/*
 * Persists connection and login details. Plain values go to the preferences service under each
 * property's name, while Token goes to secure storage. Most setters raise a change notification
 * after writing; CertificateFolder does not. Two read-only values are derived on each read:
 * LastUsedCertificatePath combines the certificate folder with the last SICS server and port, and
 * LastCredentialType follows from whether a domain is stored.
 */
using Garmedor.Acmp.App.Libs.Interfaces.Settings;
using Garmedor.Acmp.App.Libs.Models;
using Garmedor.Xamarin.DeviceServices;
using Prism.Mvvm;

namespace Garmedor.Acmp.App.ViewModels.Settings
{
    public class ConnectionSettings : BindableBase, IConnectionSettings
    {
        private IPreferencesService preferencesService;
        private ISecureStorageService secureStorage;

        public ConnectionSettings(IPreferencesService preferencesService, ISecureStorageService secureStorage)
        {
            this.preferencesService = preferencesService;
            this.secureStorage = secureStorage;
        }

        public string CertificateFolder
        {
            get => preferencesService.Get(nameof(CertificateFolder), string.Empty);
            set => preferencesService.Set(nameof(CertificateFolder), value);
        }

        public string LastUsedSicsServer
        {
            get => preferencesService.Get(nameof(LastUsedSicsServer), string.Empty);
            set
            {
                preferencesService.Set(nameof(LastUsedSicsServer), value);
                RaisePropertyChanged(nameof(LastUsedSicsServer));
            }
        }

        public string LastUsedAcmpServer
        {
            get => preferencesService.Get(nameof(LastUsedAcmpServer), string.Empty);
            set
            {
                preferencesService.Set(nameof(LastUsedAcmpServer), value);
                RaisePropertyChanged(nameof(LastUsedAcmpServer));
            }
        }

        public string Token
        {
            // Task.Result blocks the calling thread until the secure-storage read completes.
            get => secureStorage.GetAsync(nameof(Token)).Result;
            set
            {
                secureStorage.SetAsync(nameof(Token), value);
                RaisePropertyChanged(nameof(Token));
            }
        }

        public string LastUsedUserName
        {
            get => preferencesService.Get(nameof(LastUsedUserName), string.Empty);
            set
            {
                preferencesService.Set(nameof(LastUsedUserName), value);
                RaisePropertyChanged(nameof(LastUsedUserName));
            }
        }

        public int LastUsedSicsPort
        {
            get => preferencesService.Get(nameof(LastUsedSicsPort), 3950);
            set
            {
                preferencesService.Set(nameof(LastUsedSicsPort), value);
                RaisePropertyChanged(nameof(LastUsedSicsPort));
            }
        }

        public string LastUsedSession
        {
            get => preferencesService.Get(nameof(LastUsedSession), string.Empty);
            set
            {
                preferencesService.Set(nameof(LastUsedSession), value);
                RaisePropertyChanged(nameof(LastUsedSession));
            }
        }

        public string LastUsedDomain
        {
            get => preferencesService.Get(nameof(LastUsedDomain), string.Empty);
            set
            {
                preferencesService.Set(nameof(LastUsedDomain), value);
                RaisePropertyChanged(nameof(LastUsedDomain));
            }
        }

        public string LastUsedCertificatePath
        {
            get
            {
                // Example: folder "/certs", server "sics1" and the default port 3950 give
                // "/certs/sics1_3950.crt" where '/' is the separator. With an empty folder,
                // Path.Combine returns just the file name, which File.Exists resolves against the
                // current directory. Each read touches the file system.
                string certPath = System.IO.Path.Combine(CertificateFolder, $"{LastUsedSicsServer}_{LastUsedSicsPort}.crt");
                if (System.IO.File.Exists(certPath))
                {
                    return certPath;
                }
                else
                {
                    // An empty string, not null, means no matching certificate file exists.
                    return string.Empty;
                }
            }
        }

        public CredentialType LastCredentialType
        {
            get
            {
                // Any stored domain means domain credentials; otherwise ACMP credentials.
                if (!string.IsNullOrEmpty(LastUsedDomain))
                {
                    return CredentialType.DomainCredentials;
                }
                else
                {
                    return CredentialType.AcmpCredentials;
                }
            }
        }

        public string LastUsedAcmpServerId
        {
            // Unlike the other strings, this defaults to null rather than empty, so an id that was
            // never stored reads as null.
            get => preferencesService.Get(nameof(LastUsedAcmpServerId), (string)null);
            set
            {
                preferencesService.Set(nameof(LastUsedAcmpServerId), value);
                RaisePropertyChanged(nameof(LastUsedAcmpServerId));
            }
        }
    }
}
