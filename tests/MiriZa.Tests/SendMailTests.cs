using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using MiriZa.Plugins.SendMail;
using Xunit;

namespace MiriZa.Tests
{
    public class SendMailTests
    {
        [Fact]
        public void SendsOneMailToEveryRecipient()
        {
            // Port 0 lets the OS pick a free port; the listener is stopped so the SMTP server can
            // bind it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            // -u keeps Python output unbuffered, so the printed mail can be read while the server
            // still runs.
            var server = Process.Start(new ProcessStartInfo("/usr/bin/python3", "-u -m aiosmtpd -n -l 127.0.0.1:" + port + " -c aiosmtpd.handlers.Debugging")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            try
            {
                var sender = new EmailSender { host = "127.0.0.1", port = port.ToString(), recipients = "ann@example.org,bob@example.org", sender = "job@example.org", subject = "Nightly job" };
                // The server needs time to start listening: retry every 100 ms, rethrowing after
                // the 51st failure (about 5 s).
                for (int i = 0; ; i++)
                {
                    try { sender.SendMessage("All actions passed"); break; }
                    catch (Exception) { if (i == 50) throw; System.Threading.Thread.Sleep(100); }
                }

                var mail = new StringBuilder();
                string line;
                while ((line = server.StandardOutput.ReadLine()) != null && !line.Contains("END MESSAGE"))
                    mail.AppendLine(line);

                Assert.Contains("To: ann@example.org, bob@example.org", mail.ToString());
                Assert.Contains("From: job@example.org", mail.ToString());
                Assert.Contains("Subject: Nightly job", mail.ToString());
                // The body is expected as base64 of its UTF-8 bytes.
                Assert.Contains(Convert.ToBase64String(Encoding.UTF8.GetBytes("All actions passed")), mail.ToString());
            }
            finally
            {
                server.Kill();
            }
        }

        [Fact]
        public void FewerThanFourArgumentsExitWithOne()
        {
            object exit = typeof(EmailSender).Assembly.EntryPoint.Invoke(null, new object[] { new[] { "ann@example.org", "job@example.org", "Nightly job" } });
            Assert.Equal(1, exit);
        }
    }
}
