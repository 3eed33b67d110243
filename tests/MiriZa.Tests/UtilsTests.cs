using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using MiriZa.Utils;
using Xunit;

namespace MiriZa.Tests
{
    public class UtilsTests
    {
        [Fact]
        public void WriteEntryPutsTheMethodOnTheFirstLine()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            // Pointing Mono's local event log at a new directory keeps entries of earlier runs out
            // of the search.
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + dir);

            // A unique message lets Single match exactly the entry written here.
            string message = "the message " + Guid.NewGuid();

            Logger.WriteEntry(message, EventLogEntryType.Warning, "UtilsTests>Write");

            EventLogEntry entry = new EventLog("Batch Builder").Entries.Cast<EventLogEntry>().Single(e => e.Message.Contains(message));
            Assert.Equal("UtilsTests>Write\n" + message, entry.Message);
            Assert.Equal(EventLogEntryType.Warning, entry.EntryType);
        }

        [Fact]
        public void GetValueReadsLocalMachineAndGivesNullForWhatIsMissing()
        {
            // A fresh key per run avoids clashing with leftovers; the finally removes it.
            string path = @"SOFTWARE\MiriZaTests\" + Guid.NewGuid().ToString("N");
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(path))
                key.SetValue("Folder", "C:\\Jobs");

            try
            {
                Assert.Equal("C:\\Jobs", RegEdit.GetValue(path, "Folder"));
                Assert.Null(RegEdit.GetValue(path, "Missing"));
                Assert.Null(RegEdit.GetValue(path + @"\Missing", "Folder"));
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(path);
            }
        }
    }
}
