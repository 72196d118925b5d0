using System.Configuration;

namespace BCC.Core.Domains
{
    /// <summary>
    /// The role names and the settings of the site.
    /// </summary>
    public static class Core
    {
        public const string Administrator = "Administrator";
        public const string Auditor = "Auditor";

        /// <summary>The appSetting with that key, or null when it is not set.</summary>
        public static string GetAppSetting(string key)
        {
            return ConfigurationManager.AppSettings[key];
        }
    }
}
