namespace BCC.Core.Log
{
    /// <summary>
    /// Audited transactions. A value is the page's number times 1000 plus the detail code: the
    /// event is stored with EventCode 100000 + value / 1000 (the code that the page's activity
    /// grids read) and EventDetailCode value % 1000.
    /// </summary>
    public enum EventTransactionTypeEnumeration
    {
        /// <summary>Windows services started (BAWS.aspx).</summary>
        SMARTCARDCTRLPANEL_007 = 201007,
        /// <summary>Windows services stopped (BAWS.aspx).</summary>
        SMARTCARDCTRLPANEL_008 = 201008,
        /// <summary>Agent service started (AAS.aspx).</summary>
        BCCAGENT_001 = 604001,
        /// <summary>Agent service stopped (AAS.aspx).</summary>
        BCCAGENT_002 = 604002,
        /// <summary>Agent settings updated (AAS.aspx).</summary>
        BCCAGENT_003 = 604003,
        /// <summary>Deployment configuration updated through the agent (DC.aspx).</summary>
        DEPLOYMENTCONFIGURATION_001 = 502001
    }

    public enum EventSeverityEnumeration
    {
        kInformational,
        kWarning,
        kError
    }

    public enum EventActivityStatusEnumeration
    {
        kSucceeded,
        kFailed
    }

    public enum EventOutcomeIndicatorEnumeration
    {
        kExecutionSuccess,
        kExecutionError
    }

    /// <summary>
    /// What an audit event says: its text with its severity, activity status and outcome.
    /// </summary>
    public class BCCEventMsg
    {
        public BCCEventMsg(EventSeverityEnumeration severity, EventActivityStatusEnumeration activityStatus,
            EventOutcomeIndicatorEnumeration outcome, string message)
        {
            Severity = severity;
            ActivityStatus = activityStatus;
            Outcome = outcome;
            Message = message;
        }

        public EventSeverityEnumeration Severity { get; private set; }
        public EventActivityStatusEnumeration ActivityStatus { get; private set; }
        public EventOutcomeIndicatorEnumeration Outcome { get; private set; }
        public string Message { get; private set; }
    }

    /// <summary>
    /// The audit log: rows of aspnet_WebEvent_Events in the authStore database.
    /// </summary>
    public static class BCCEventLog
    {
        public static void LogEvent(BCCWebAuditEvent auditEvent)
        {
            int value = (int)auditEvent.TransactionType;
            BCCEventMsg message = auditEvent.EventMessage;
            WebEvents.Write(typeof(BCCWebAuditEvent).FullName, 100000 + value / 1000, value % 1000, message.Message, null,
                string.Format("Transaction: {0}; Severity: {1}; Activity: {2}; Outcome: {3}", auditEvent.TransactionType,
                    message.Severity, message.ActivityStatus, message.Outcome));
        }
    }
}

namespace BCC.Core
{
    using BCC.Core.Log;

    /// <summary>
    /// An audited transaction of a user of the site.
    /// </summary>
    public class BCCWebAuditEvent
    {
        public BCCWebAuditEvent(EventTransactionTypeEnumeration transactionType, BCCEventMsg eventMessage)
        {
            TransactionType = transactionType;
            EventMessage = eventMessage;
        }

        public EventTransactionTypeEnumeration TransactionType { get; private set; }
        public BCCEventMsg EventMessage { get; private set; }
    }
}
