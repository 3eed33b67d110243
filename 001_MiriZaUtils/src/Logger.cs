/*
 * Writes messages to the Windows event log, creating the fixed event source on first use.
 */
using System.Diagnostics;

namespace MiriZa.Utils
{
    public static class Logger
    {
        public static void WriteEntry(string message, EventLogEntryType type, string method)
        {
            string source = "MiriZa";
            string eventLog = "Batch Builder";

            if (!EventLog.SourceExists(source))
            {
                EventLog.CreateEventSource(source, eventLog);
            }

            // The method name goes on the first line and the message below it.
            EventLog.WriteEntry(source, string.Format("{0}\n{1}", method, message), type);
        }
    }
}
