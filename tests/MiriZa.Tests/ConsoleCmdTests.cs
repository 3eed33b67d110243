using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using MiriZa.ConsoleCmd;
using Xunit;

namespace MiriZa.Tests
{
    public class ConsoleCmdTests
    {
        static string WriteScript(string body)
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".bat");
            // The shebang and chmod let the .bat file run directly as a shell script.
            File.WriteAllText(file, "#!/bin/sh\n" + body + "\n");
            Process.Start("chmod", "+x " + file).WaitForExit();
            return file;
        }

        static int RunConsoleCmd(params string[] args)
        {
            // Calls the console program's Main through its entry point and gives back its exit
            // code.
            return (int)typeof(CommandTester).Assembly.EntryPoint.Invoke(null, new object[] { args });
        }

        [Fact]
        public void RunsTheBatchFileIntoTheLog()
        {
            string log = Path.GetTempFileName();

            Assert.Equal(0, RunConsoleCmd(WriteScript("echo line one\necho line two"), log));

            // Carriage returns are dropped so the check holds for either line ending.
            Assert.Equal("line one\nline two\n", File.ReadAllText(log).Replace("\r", ""));
        }

        [Fact]
        public void StandardErrorFailsTheCommandAndIsLogged()
        {
            string log = Path.GetTempFileName();
            var tester = new CommandTester(WriteScript("echo done\necho broken >&2"), log, string.Empty);
            tester.Prepare();

            Assert.Equal("Command Failed", Assert.Throws<Exception>(() => tester.Run()).Message);
            Assert.Contains("broken", File.ReadAllText(log));
            // A failing command gives exit code 1.
            Assert.Equal(1, RunConsoleCmd(tester.FileName, log));
        }

        [Fact]
        public void StandardErrorLargerThanThePipeDoesNotHangTheRun()
        {
            string log = Path.GetTempFileName();
            // 200000 bytes on standard error overfill the pipe, so the run has to drain it while
            // the script runs, or both sides wait.
            var tester = new CommandTester(WriteScript("head -c 200000 /dev/zero | tr '\\0' x >&2\necho done"), log, string.Empty);
            tester.Prepare();

            Task run = Task.Run(() => tester.Run());
            // Waits at most 20 seconds; a hung run is killed so the test process can end.
            bool ended = Task.WaitAny(new[] { run }, TimeSpan.FromSeconds(20)) == 0;
            if (!ended)
                tester.p.Kill();

            Assert.True(ended);
            Assert.Equal("Command Failed", run.Exception.InnerException.Message);
            // The standard output comes first in the log, then the 200000 x's from standard error.
            Assert.Equal("done\n" + new string('x', 200000), File.ReadAllText(log).Replace("\r", ""));
        }

        [Fact]
        public void ASingleArgumentExitsWithOne()
        {
            // A batch file with no log path gives exit code 1.
            Assert.Equal(1, RunConsoleCmd(WriteScript("echo never")));
        }
    }
}
