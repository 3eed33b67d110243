using System;
using System.IO;
using System.Windows.Forms;

using MiriZa.Builder.Parts;
using MiriZa.ConsoleCmd;

namespace BuilderUI.Parts
{
    /// <summary>
    /// The panel below the action list that Run shows and hides. Its Run button runs the job's
    /// actions in order, each through CommandTester, and shows their output.
    /// </summary>
    public class ActionTester : UserControl
    {
        private readonly TextBox txtOutput = new TextBox();

        public ActionTester()
        {
            Button btnRun = new Button();
            btnRun.Text = "Run";
            btnRun.Dock = DockStyle.Top;
            btnRun.Click += btnRun_Click;
            txtOutput.Multiline = true;
            txtOutput.ReadOnly = true;
            txtOutput.ScrollBars = ScrollBars.Both;
            txtOutput.Dock = DockStyle.Fill;
            Controls.Add(txtOutput);
            Controls.Add(btnRun);
        }

        /// <summary>
        /// Every action is Pending first; each then runs from a batch file into a log. After an
        /// action fails, the ones not yet run are Aborted.
        /// </summary>
        private void btnRun_Click(object sender, EventArgs e)
        {
            string batchFile = Path.Combine(Path.GetTempPath(), "MiriZaAction.bat");
            string logFile = Path.ChangeExtension(batchFile, ".log");
            bool failed = false;

            txtOutput.Clear();
            foreach (ActionItem action in ActionStore.GetActionStore().Actions)
                action.Status = ActionStatus.Pending;

            foreach (ActionItem action in ActionStore.GetActionStore().Actions)
            {
                if (failed)
                {
                    action.Status = ActionStatus.Aborted;
                    continue;
                }

                action.Status = ActionStatus.Running;
                // The list repaints the status before the action runs.
                Application.DoEvents();
                File.WriteAllText(batchFile, action.CommandLine);
                string error = string.Empty;
                try
                {
                    CommandTester tester = new CommandTester(batchFile, logFile, string.Empty);
                    tester.Prepare();
                    tester.Run();
                    action.Status = ActionStatus.Success;
                }
                catch (Exception exception)
                {
                    error = "Error: " + exception.Message + Environment.NewLine;
                    action.Status = ActionStatus.Fails;
                    failed = true;
                }
                txtOutput.AppendText("== " + action.Description + Environment.NewLine + ReadLog(logFile) + error);
            }
        }

        /// <summary>
        /// Reads the log that CommandTester wrote.
        /// </summary>
        private static string ReadLog(string logFile)
        {
            using (StreamReader reader = new StreamReader(new FileStream(logFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
