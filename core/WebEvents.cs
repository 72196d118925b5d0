/*
 * Inserts one row into aspnet_WebEvent_Events with the caller's type, codes, message and details.
 * It adds the time, the application paths, the machine name and, during a request, the request's
 * URL.
 */
using System;
using System.Web;

namespace BCC.Core
{
    /// <summary>
    /// Writes one row of aspnet_WebEvent_Events in the authStore database.
    /// </summary>
    internal static class WebEvents
    {
        public static void Write(string eventType, int eventCode, int eventDetailCode, string message,
            string exceptionType, string details)
        {
            HttpContext context = HttpContext.Current;
            // One reading of the clock feeds both EventTime and EventTimeUtc, so the two columns
            // name the same instant.
            DateTime now = DateTime.Now;
            // EventId is a new GUID written as 32 hex digits; a null URL or exception type is
            // stored as NULL through Database.Command.
            Database.Execute("authStore",
                "INSERT INTO aspnet_WebEvent_Events (EventId, EventTimeUtc, EventTime, EventType, EventSequence, " +
                "EventOccurrence, EventCode, EventDetailCode, Message, ApplicationPath, ApplicationVirtualPath, " +
                "MachineName, RequestUrl, ExceptionType, Details) VALUES (@id, @utc, @time, @type, 0, 1, @code, " +
                "@detail, @message, @path, @vpath, @machine, @url, @exceptionType, @details)",
                "@id", Guid.NewGuid().ToString("N"), "@utc", now.ToUniversalTime(), "@time", now,
                "@type", eventType, "@code", eventCode, "@detail", eventDetailCode, "@message", message,
                "@path", HttpRuntime.AppDomainAppPath, "@vpath", HttpRuntime.AppDomainAppVirtualPath,
                "@machine", Environment.MachineName,
                "@url", context == null ? null : context.Request.Url.ToString(),
                "@exceptionType", exceptionType, "@details", details);
        }
    }
}
