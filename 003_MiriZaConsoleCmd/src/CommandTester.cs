/*
 * Runs a file as a hidden child process and copies its standard output, then any standard error,
 * into a log file, reporting progress and failures through Logger. Prepare must run before Run,
 * because it builds the Process stored in p: output and error are redirected, no window is
 * created, and the working directory is the application's startup folder. Run starts the process
 * and writes its output line by line. It treats any text on standard error as failure.
 */
namespace MiriZa.ConsoleCmd
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using System.Diagnostics;
    using System.Threading;
    using System.Threading.Tasks;

    using MiriZa.Utils;

    public class CommandTester
    {
        public string LOG_FILE;
        public string FileName;
        public string Arguments;
        /// <summary>
        /// Milliseconds Run pauses before reading each output line; 5 by default.
        /// </summary>
        public int SleepTime = 5;

        /// <summary>
        /// Set by Prepare and used by Run and its finally block.
        /// </summary>
        public Process p;

        public CommandTester(string fileBAT, string fileLOG, string args)
        {
            this.FileName = fileBAT;
            this.LOG_FILE = fileLOG;            
            this.Arguments = args;
        }

        public void Prepare()
        {
            // Missing files are only logged; Prepare still builds the process with the given
            // paths.
            if (!File.Exists(this.FileName))
            {
                Logger.WriteEntry("File Not Found", EventLogEntryType.Error, "CommandTester>Run");
            }
            else
            {
                Logger.WriteEntry("File is here: \nFileName:" + this.FileName, EventLogEntryType.Information, "CommandTester>Run");
            }

            if (!File.Exists(this.LOG_FILE))
            {
                Logger.WriteEntry("File Not Found", EventLogEntryType.Error, "CommandTester>Run");
            }
            else
            {
                Logger.WriteEntry("File is here: \nFileName:" + this.LOG_FILE, EventLogEntryType.Information, "CommandTester>Run");
            }

            p = new Process();
            p.StartInfo = new ProcessStartInfo(FileName,"");
            p.StartInfo.RedirectStandardOutput = true;
            p.StartInfo.RedirectStandardError = true;
            p.StartInfo.CreateNoWindow = true;
            // Redirecting standard streams requires UseShellExecute to be false.
            p.StartInfo.UseShellExecute = false;
            p.EnableRaisingEvents = false;
            // GetLocalPath returns the running executable's folder with a trailing separator.
            p.StartInfo.WorkingDirectory = this.GetLocalPath();
        }

        private string GetLocalPath()
        {
                return Application.StartupPath + Path.DirectorySeparatorChar;
        }

        public void Run()
        {
            Logger.WriteEntry("Start", EventLogEntryType.Information, "CommandTester>Run");

            // FileMode.Create empties any existing log, and FileShare.ReadWrite lets others open
            // it while the command runs.
            FileStream fileStream = new FileStream(LOG_FILE, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
            StreamWriter streamWriter = new StreamWriter(fileStream);
            bool started = false;

            try
            {                
                started = p.Start();
                 
                // Standard error is read alongside standard output, so a child that fills the
                // error pipe first cannot block.
                Task<string> error = p.StandardError.ReadToEndAsync();
                // ReadLine waits for a full line, so the loop ends only once the child closes its
                // output.
                while (!p.StandardOutput.EndOfStream)
                {                    
                    Thread.Sleep(this.SleepTime);
                    streamWriter.WriteLine(p.StandardOutput.ReadLine());
                }

                streamWriter.Write(p.StandardOutput.ReadToEnd());
                // Result blocks until the child closes its error stream.
                string st = error.Result;
                if (!string.IsNullOrEmpty(st))
                {
                    streamWriter.Write(st);
                    // Any text on standard error counts as failure, whatever the exit code. It is
                    // written to the log before the throw.
                    throw new Exception("Command Failed");
                }
            }
            catch (Exception ex)
            {
                Logger.WriteEntry(ex.ToString(), EventLogEntryType.Error, "CommandTester>Run");                
                // The exception is logged here and rethrown; Main turns it into exit code 1.
                throw ex;
            }
            finally
            {
                // Kills the process if it started and is still running after an exception or after
                // the streams are drained.
                if (started && !p.HasExited)
                {
                    p.Kill();
                }

                // Runs on success and failure alike, so output written so far stays in the log.
                streamWriter.Flush();
                streamWriter.Close();
            }
        }
    }
}
