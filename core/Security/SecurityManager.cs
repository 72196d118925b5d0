using System;

namespace BCC.Core.Security
{
    /// <summary>
    /// Keeps the endorsement (security ticket) under which the current thread acts.
    /// </summary>
    public class SecurityManager
    {
        /// <summary>The endorsement of the system itself.</summary>
        public const string SystemEndorsement = "SYSTEM";

        [ThreadStatic]
        private static string endorsement;

        /// <summary>The endorsement in place on this thread, or null when there is none.</summary>
        public string Endorsement
        {
            get { return endorsement; }
        }

        /// <summary>Puts the endorsement in place on this thread.</summary>
        public void Impersonate(string newEndorsement)
        {
            endorsement = newEndorsement;
        }
    }
}

namespace BCC.Core
{
    using BCC.Core.Security;

    /// <summary>
    /// The core services shared by the pages.
    /// </summary>
    public static class CoreServices
    {
        private static readonly SecurityManager securityManager = new SecurityManager();

        public static SecurityManager SecurityManager { get { return securityManager; } }
    }
}
