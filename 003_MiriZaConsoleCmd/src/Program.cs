/*
 * Reads a file to run and a log path from the command line and passes them to CommandTester. It
 * then calls Prepare and Run, returning exit code 0 when both complete. It returns 1 after logging
 * any exception.
 */
namespace MiriZa.ConsoleCmd
{
    using System;
    using System.Diagnostics;

    using MiriZa.Utils;

    using MiriZa.ConsoleCmd;
    /// <summary>
    /// The program main class.
    /// </summary>
    class Program
    {
        /// <summary>
        /// The entry point.
        /// </summary>
        /// <param name="args">The arguments.</param>
        /// <returns>An int.</returns>
        static int Main(string[] args)
        {
            try
            {
                string file = string.Empty;
                string log = string.Empty;
                bool argumentsValid = false;

                if (args.Length > 0)
                {
                    // args[0] is the file and args[1] the log path; both must be non-empty for
                    // argumentsValid to be set.
                    if (!string.IsNullOrEmpty(file = args[0]))
                    {
                        if (!string.IsNullOrEmpty(log = args[1]))
                        {
                            Logger.WriteEntry("Arguments: " + file, EventLogEntryType.SuccessAudit, "CommandTester>Main");
                            argumentsValid = true;
                        }
                    }
                }

                // Invalid arguments are only logged; execution continues with whatever values were
                // read.
                if (!argumentsValid)
                {
                    Logger.WriteEntry("Arguments: " + file, EventLogEntryType.Error, "CommandTester>Main");
                }

                var t = new MiriZa.ConsoleCmd.CommandTester(file, log, string.Empty);
                t.Prepare();
                t.Run();
                return 0;
            }
            catch (Exception ex)
            {
                // Exceptions from reading arguments, Prepare or Run all end here.
                Logger.WriteEntry("Exception:\n" + ex.ToString(), EventLogEntryType.Error, "CommandTester>Main");
                return 1;
            }
        }
    }
}
