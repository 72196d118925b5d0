using System;
using System.Runtime.ExceptionServices;

namespace BCC.Core
{
    /// <summary>
    /// Entry point to the application's shared services.
    /// </summary>
    public static class Bootstrapper
    {
        private static readonly ExceptionManager exceptionManager = new ExceptionManager();

        public static ExceptionManager ExceptionManager { get { return exceptionManager; } }
    }

    /// <summary>
    /// Records exceptions in the audit table aspnet_WebEvent_Events.
    /// </summary>
    public class ExceptionManager
    {
        /// <summary>The event code that ASP.NET gives an unhandled exception.</summary>
        public const int ExceptionEventCode = 3005;

        public void Process(Exception exception, bool rethrow)
        {
            WebEvents.Write(typeof(ExceptionManager).FullName, ExceptionEventCode, 0, exception.Message,
                exception.GetType().FullName, exception.ToString());
            if (rethrow)
                ExceptionDispatchInfo.Capture(exception).Throw();
        }
    }
}
