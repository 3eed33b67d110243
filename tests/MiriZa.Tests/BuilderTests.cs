using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BuilderUI;
using BuilderUI.Parts;
using MiriZa.Builder.Parts;
using MiriZa.Builder.Utils;
using Xunit;

namespace MiriZa.Tests
{
    /// <summary>
    /// Drives the builder window as a user does, through its own handlers, with the SendMail
    /// plugin that it loads from its Plugins folder.
    /// </summary>
    public class BuilderTests : IDisposable
    {
        readonly BuilderForm form;
        /// <summary>
        /// The program has one store, so every test shares it; the constructor clears it first.
        /// </summary>
        readonly IList<ActionItem> actions = ActionStore.GetActionStore().Actions;

        public BuilderTests()
        {
            actions.Clear();
            form = new BuilderForm();
            form.Show();
            // Pumps pending messages so the shown form is ready before a test drives it.
            Application.DoEvents();
        }

        public void Dispose()
        {
            // Every window binds to the one store; a closed one lets go of it.
            Field<BindingSource>(form.ActionList, "jobBS").DataSource = null;
            form.Dispose();
        }

        /// <summary>
        /// Reads a private instance field by name; a renamed field makes GetField return null and
        /// this throw.
        /// </summary>
        static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        void Call(string handler, object sender = null, EventArgs e = null)
        {
            // Calls a private handler by name; its exceptions arrive wrapped in
            // TargetInvocationException.
            typeof(BuilderForm).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new[] { sender, e ?? EventArgs.Empty });
        }

        ToolStripAction SendMail
        {
            // Takes the first item of New to be the SendMail plugin.
            get { return (ToolStripAction)Field<ToolStripDropDownButton>(Field<MenuBar>(form, "menuBar1"), "btnNew").DropDownItems[0]; }
        }

        static IEnumerable<Control> All(Control control)
        {
            // All descendants, depth first, not just the direct children.
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        /// <summary>
        /// Answers the next dialog: lets <paramref name="fill"/> see and fill it, then presses the button.
        /// The dialog is given half a second first: Mono's file dialog hangs when closed while it
        /// still reads its folder.
        /// </summary>
        static void Answer(string button, Action<Form> fill = null)
        {
            // Started before the call that opens the modal dialog; the dialog's own message loop
            // fires the ticks.
            var timer = new Timer { Interval = 50 };
            int ticks = 0;
            timer.Tick += (s, e) =>
            {
                // Any visible window other than the builder counts as the dialog.
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !(f is BuilderForm) && f.Visible);
                // Ticks count only while a dialog is open; 10 ticks of 50 ms give the half second.
                if (dialog == null || ++ticks < 10)
                    return;
                // Disposed before the press, so one Answer answers only one dialog.
                timer.Dispose();
                if (fill != null)
                    fill(dialog);
                All(dialog).OfType<Button>().First(b => b.Text == button).PerformClick();
            };
            timer.Start();
        }

        static Action<Form> Subject(string subject)
        {
            return dialog => dialog.Controls.Find("Subject", true)[0].Text = subject;
        }

        static Action<Form> FileName(string path)
        {
            // The file dialog's name box is taken to be its first editable ComboBox.
            return dialog => All(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
        }

        void Add(params string[] subjects)
        {
            foreach (string subject in subjects)
            {
                // The answer is set up before the click, because the click blocks in a modal
                // dialog until answered.
                Answer("OK", Subject(subject));
                SendMail.PerformClick();
            }
        }

        void Select(params int[] rows)
        {
            form.ActionList.DataGridView.ClearSelection();
            foreach (int row in rows)
                form.ActionList.DataGridView.Rows[row].Selected = true;
        }

        string Subjects()
        {
            // The subject is the text between the first two quotes of the Description.
            return string.Join(",", actions.Select(a => a.Description.Split('"')[1]));
        }

        static string TempFile(string content = null)
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".bbj");
            if (content != null)
                File.WriteAllText(file, content);
            return file;
        }

        [Fact]
        public void OpensEmptyWithThePluginAndRunTogglesTheTester()
        {
            var tester = Field<SplitContainer>(form, "splitContainer2");

            Assert.Empty(actions);
            Assert.Equal("Send Mail", SendMail.Text);
            Assert.True(tester.Panel2Collapsed);
            Call("btnRun_RunJob");
            Assert.False(tester.Panel2Collapsed);
            Call("btnRun_RunJob");
            Assert.True(tester.Panel2Collapsed);
        }

        [Fact]
        public void NewAddsTheEditedActionCancelNothingAndDraggingTheItemDoesTheSame()
        {
            Add("Nightly");
            // Cancel on the second dialog adds nothing.
            Answer("Cancel");
            SendMail.PerformClick();

            ActionItem action = Assert.Single(actions);
            Assert.Equal("Send \"Nightly\" to ", action.Description);
            Assert.EndsWith("MiriZa.Plugins.SendMail.exe\" \"\" \"\" \"Nightly\" \"\"", action.CommandLine);
            Assert.Equal(ActionStatus.None, action.Status);

            // Simulates the drop with the data format that OnMouseMove uses.
            var drag = new DragEventArgs(new DataObject(typeof(ToolStripItem).FullName, SendMail), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None);
            Call("ActionList_DragEnter", form.ActionList, drag);
            Assert.Equal(DragDropEffects.Copy, drag.Effect);
            Answer("OK", Subject("Dragged"));
            Call("ActionList_DragDrop", form.ActionList, drag);
            Assert.Equal("Nightly,Dragged", Subjects());
        }

        [Fact]
        public void EditShowsTheActionAndOkUpdatesItWhileCancelLeavesIt()
        {
            Add("Nightly");
            // Set so the edit can be seen resetting it to None.
            actions[0].Status = ActionStatus.Success;
            Select(0);

            string shown = null;
            Answer("OK", dialog => { shown = dialog.Controls.Find("Subject", true)[0].Text; Subject("Weekly")(dialog); });
            Call("btnEdit_Click");
            Assert.Equal("Nightly", shown);
            Assert.Equal("Weekly", Subjects());
            Assert.Contains("\"Weekly\"", actions[0].CommandLine);
            Assert.Equal(ActionStatus.None, actions[0].Status);

            Answer("Cancel", Subject("Monthly"));
            Call("ActionList_DoubleClickRow");
            Assert.Equal("Weekly", Subjects());
        }

        [Fact]
        public void DeleteAsksThenRemovesTheSelectedActions()
        {
            Add("A", "B", "C");
            // Rows A and C are selected, so Yes leaves only B.
            Select(0, 2);

            Answer("No");
            Call("btnDelete_Click");
            Assert.Equal("A,B,C", Subjects());

            Answer("Yes");
            Call("btnDelete_Click");
            Assert.Equal("B", Subjects());
        }

        [Fact]
        public void MoveUpAndDownShiftTheSelectedActionsByOnePlace()
        {
            Add("A", "B", "C", "D");

            // From A,B,C,D, moving C and D up passes B below both of them: A,C,D,B.
            Select(2, 3);
            Call("btnMoveUp_Click");
            Assert.Equal("A,C,D,B", Subjects());

            Select(0);
            Call("btnMoveDown_Click");
            Assert.Equal("C,A,D,B", Subjects());
            // Moving A back up restores A,C,D,B.
            Call("btnMoveUp_Click");
            Assert.Equal("A,C,D,B", Subjects());
        }

        [Fact]
        public void ShiftMovesTheNeighbourOverAndIgnoresTargetsOutsideTheList()
        {
            Add("A", "B", "C");
            ActionStore store = ActionStore.GetActionStore();

            // Targets -1 and 3 lie outside the three rows and change nothing.
            store.Shift(0, -1);
            store.Shift(2, 3);
            Assert.Equal("A,B,C", Subjects());
            store.Shift(0, 2);
            Assert.Equal("C,A,B", Subjects());
            // From C,A,B, A is taken from row 1 and inserted at row 2: C,B,A.
            store.Shift(2, 1);
            Assert.Equal("C,B,A", Subjects());
        }

        [Fact]
        public void SaveWritesTheJobAndLoadAddsItsActions()
        {
            Add("Nightly");
            string job = TempFile();

            Answer("Save", FileName(job));
            Call("btnSave_Click");
            string saved = File.ReadAllText(job);
            // Only the plugin DLL's file name is written, not its folder.
            Assert.StartsWith("<job><action type='MiriZa.Plugins.SendMail.SendMailAction' path='MiriZa.Plugins.SendMailAction.dll'><![CDATA[<mail>", saved);
            Assert.Contains("<subject>Nightly</subject>", saved);

            Answer("Open", FileName(job));
            Call("btnLoad_Click");
            // Load adds to the rows already there instead of replacing them.
            Assert.Equal("Nightly,Nightly", Subjects());
            Assert.Equal(actions[0].CommandLine, actions[1].CommandLine);
        }

        [Fact]
        public void ACorruptedJobOrAPluginOutsideThePluginsFolderShowsTheMessageAndKeepsTheRows()
        {
            Add("Kept");
            string plugin = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".dll");
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(BuilderForm).Assembly.Location), "Plugins", "MiriZa.Plugins.SendMailAction.dll"), plugin);
            string outside = "<job><action type='MiriZa.Plugins.SendMail.SendMailAction' path='" + plugin + "'><![CDATA[<mail><subject>Outside</subject></mail>]]></action></job>";

            // The first job breaks off mid-element; the second names a copy of the plugin outside
            // the Plugins folder.
            foreach (string job in new[] { "<job><action type='MiriZa.Plugins", outside })
            {
                bool shown = false;
                Answer("OK", dialog => shown = true);
                typeof(BuilderForm).GetMethod("LoadJobFromXML", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { TempFile(job) });
                Assert.True(shown);
            }
            // Neither load adds or drops a row.
            Assert.Equal("Kept", Subjects());
        }

        [Fact]
        public void ExportWritesTheBatchFileAndOptimisesPathsIntoVariables()
        {
            // Export writes MiriZaTemp.bat into the current directory, so this points it at the
            // temp folder.
            Environment.CurrentDirectory = Path.GetTempPath();
            Add(@"C:\Reports\daily.txt");

            // Cancel on the question gives the plain file; OK gives the one with variables.
            Answer("Cancel");
            Call("btnExport_Click");
            string plain = File.ReadAllText("MiriZaTemp.bat");
            Assert.Contains("REM ActionType: Send Mail" + Environment.NewLine + "REM Description: Send \"C:\\Reports\\daily.txt\" to " + Environment.NewLine + actions[0].CommandLine, plain);

            Answer("OK");
            Call("btnExport_Click");
            string optimised = File.ReadAllText("MiriZaTemp.bat");
            // The quoted path becomes VAR_1, and each use of it becomes %VAR_1%.
            Assert.StartsWith("SET VAR_1=\"C:\\Reports\\daily.txt\"" + Environment.NewLine + "REM ----", optimised);
            Assert.Contains("\"\" \"\" %VAR_1% \"\"", optimised);
            Assert.DoesNotContain("daily.txt", optimised.Substring(optimised.IndexOf("REM ----")));
        }

        [Fact]
        public void RunMarksTheJobPendingRunsEachActionAndAbortsTheRestAfterAFailure()
        {
            Add("First", "Second");
            var statuses = new List<string>();
            foreach (ActionItem action in actions)
                action.PropertyChanged += (s, e) => statuses.Add(((ActionItem)s).Description.Split('"')[1] + " " + ((ActionItem)s).Status);
            var tester = Field<ActionTester>(form, "ActionTester");

            Call("btnRun_RunJob");
            All(tester).OfType<Button>().Single(b => b.Text == "Run").PerformClick();

            // No Windows command interpreter runs the batch file here, so the first action fails.
            Assert.Equal(new[] { "First Pending", "Second Pending", "First Running", "First Fails", "Second Aborted" }, statuses);
            string output = All(tester).OfType<TextBox>().Single().Text;
            Assert.StartsWith("== Send \"First\" to " + Environment.NewLine, output);
            Assert.Contains(Environment.NewLine + "Error: ", output);
            // Second is Aborted and so writes nothing to the output.
            Assert.DoesNotContain("Second", output);
        }

        [Fact]
        public void ComparerByLengthPutsLongerStringsFirstAndEmptyOnesLast()
        {
            var paths = new ArrayList { "ab", "", "abcd", "abc" };
            // Longest first; the empty string comes last.
            paths.Sort(ComparerByLength.Default);

            Assert.Equal(new object[] { "abcd", "abc", "ab", "" }, paths.ToArray());
            // A non-string argument throws ArgumentException.
            Assert.Throws<ArgumentException>(() => ComparerByLength.Default.Compare("ab", 12));
        }
    }
}
