/*
 * Reads strings by key from the Strings resources of this assembly for the current UI culture; a
 * missing key gives null.
 */
using System.Resources;

namespace PELDEBEX.Client.Language
{
    public static class LanguageService
    {
        private static readonly ResourceManager s_strings =
            new ResourceManager("PELDEBEX.Client.Language.Strings", typeof(LanguageService).Assembly);

        public static string GetString(string key) => s_strings.GetString(key);
    }
}
