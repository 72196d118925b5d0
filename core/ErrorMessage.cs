using System;

namespace BCC.Core
{
    /// <summary>
    /// An error to report: the exception that it carries.
    /// </summary>
    public class ErrorMessage
    {
        public Exception SetException { get; set; }
    }
}
