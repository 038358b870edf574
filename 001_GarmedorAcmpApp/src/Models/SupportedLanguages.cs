/*
 * Maps the Languages enum to cultures and exposes the enum names and the culture list for language
 * choices.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Garmedor.Acmp.App.Libs.Models;

namespace Garmedor.Acmp.App.Models
{
    public static class SupportedLanguages
    {
        public const string LanguageGerman = "Deutsch";
        public const string LanguageEnglish = "English";

        private static readonly Dictionary<Languages, CultureInfo> Cultures = new Dictionary<Languages, CultureInfo>
        {
            { Languages.English, new CultureInfo("EN") },
            { Languages.Deutsch, new CultureInfo("DE") },
        };

        private static readonly List<string> Names =
            new List<string>(Enum.GetNames(typeof(Languages)));

        /// <summary>
        /// Must stay below Cultures, because static initializers run in declaration order and
        /// Cultures would otherwise still be null here.
        /// </summary>
        private static readonly List<CultureInfo> CultureInfos =
            new List<CultureInfo>(Cultures.Values);

        /// <summary>
        /// Returns the shared list itself, so a caller that changes it changes it for all callers.
        /// </summary>
        public static IList<string> GetNames() => Names;

        public static IList<CultureInfo> GetCultures() => CultureInfos;

        public static bool TryGetCulture(Languages language, out CultureInfo culture)
        {
            return Cultures.TryGetValue(language, out culture);
        }
    }
}
