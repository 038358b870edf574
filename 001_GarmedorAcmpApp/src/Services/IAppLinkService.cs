namespace Garmedor.Acmp.App.Services
{
    /// <summary>
    /// Parses an incoming app link and holds its parts for navigation.
    /// </summary>
    public interface IAppLinkService
    {
        /// <summary>
        /// Gibt an, ob der aktuelle AppLink gültig verarbeitet werden kann.
        /// </summary>
        bool IsValid { get; }

        /// <summary>
        /// Enthält den aktuellen AppLinkNavigationPath.
        /// Beispiel: https://app.host.example/query?navigationMode=public&pushType=query&navigationPath=NavigationPage%2FDashboard
        /// </summary>
        /// <see cref="Query"/>
        string NavigationPath { get; }

        /// <summary>
        /// /query (/company)
        /// Bei pushType == company sollte das Path noch "/master-data/companies" enthalten beispielsweise. 
        /// </summary>
        string Operation { get; }
        
        /// <summary>
        /// Enthält den Inhalt aller Parameter von der Adresszeile,
        /// beispiel: https://app.host.example/query?navigationMode=public&pushType=query&navigationPath=NavigationPage%2FDashboard
        /// dann ist nur 'navigationMode=public&pushType=query&navigationPath=NavigationPage%2FDashboard' in queries enthalten
        /// </summary>
        string Query { get; }

        /// <summary>
        /// Parses the given address and fills the properties from it; the result reports whether
        /// parsing worked, and IsValid reflects the current link.
        /// </summary>
        bool TryParse(string url);
    }
}
