/*
 * Builds an ordered list of plugin actions that the user can create, edit, reorder, delete, save
 * to and load from XML job files, and export as a batch script. Every change goes through the
 * shared list in ActionStore.GetActionStore().Actions, while the selection is read from
 * ActionList. Loading runs from the command line, the open dialog or a file drop into
 * LoadJobFromXML, which resolves each plugin through GetPluginPath and ActionFactory and then
 * appends it with AddAction. Exporting writes FILE_BUFFER_PATH, may rewrite it with
 * OptimizeExport, and then opens it in notepad.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.Text.RegularExpressions;
using MiriZa.Builder.Parts;
using MiriZa.Builder.Utils;
using MiriZa.Interface;
using BuilderUI.Parts;
using System.Xml.XPath;
using System.Xml;

namespace BuilderUI
{
    public partial class BuilderForm : Form
    {
        /// <summary>
        /// A relative path, so it resolves against the current working directory. Export,
        /// OptimizeExport and OpenNotepadEditor all use this same file, and each export overwrites
        /// it.
        /// </summary>
        private String FILE_BUFFER_PATH = "MiriZaTemp.bat";

        /// <summary>
        /// Constructor
        /// </summary>
        public BuilderForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens a file in notepad editor
        /// </summary>
        /// <param name="fileName"></param>
        private void OpenNotepadEditor(String fileName)
        {
            // Starts notepad on FILE_BUFFER_PATH. If notepad cannot be started, the exception is
            // only written to the console and the user sees nothing.
            Process notepadOpen = null;
            try
            {
                notepadOpen = new Process();
                notepadOpen.StartInfo.FileName = string.Format("notepad");
                notepadOpen.StartInfo.Arguments = FILE_BUFFER_PATH;
                notepadOpen.Start();
            }
            catch (Exception exception)
            {
                Console.WriteLine("Exception Occurred :{0},{1}", exception.Message, exception.StackTrace);
            }
        }

        /// <summary>
        /// Handles the Resize Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BuilderForm_Resize(object sender, EventArgs e)
        {
            SuspendLayout();
            // Keeps the action list as wide as the form. Suspending layout around the change
            // avoids a relayout part way through.
            ActionList.Width = this.Width; //Fix Width to the width of the form
            ActionList.Refresh(); //Ask to redraw
            ResumeLayout();
        }

        /// <summary>
        /// Handles the Form Load event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BuilderForm_Load(object sender, EventArgs e)
        {
            // Any exception in this block, including a missing second argument, ends in the
            // generic message box, and the finally block still resumes layout.
            try
            {
                //Disable form redraw
                this.SuspendLayout();

                //Test if builder has arguments
                if (Environment.CommandLine.IndexOf("bbj") > 0)
                {
                    // The test above searches the whole command line text, so any "bbj" after its
                    // first character leads here, and the first argument after the executable is
                    // taken as the job file.
                    string fileName = Environment.GetCommandLineArgs()[1];
                    if (fileName != null)
                    {
                        Text = "MiriZa - [" + fileName + "]";
                        LoadJobFromXML(fileName);
                    }
                }
                // The tester panel starts hidden; btnRun_RunJob toggles it.
                splitContainer2.Panel2Collapsed = true;
            }
            catch (Exception)
            {
                MessageBox.Show("An error occured trying to load the application.");
            }
            finally
            {
                //Enable Form redraw
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// Loads a job from an XML file
        /// </summary>
        /// <param name="fileName"></param>
        private void LoadJobFromXML(String fileName)
        {
            try
            {
                // Selects every action element at any depth, in document order, so actions are
                // added in the order they were saved.
                String expression = "//action";

                XmlReaderSettings settings = new XmlReaderSettings();
                // Doctype declarations are skipped and no resolver is set, so no external
                // resources are fetched while reading.
                settings.DtdProcessing = DtdProcessing.Ignore;
                settings.XmlResolver = null;
                XPathDocument xmlDoc;
                using (XmlReader reader = XmlReader.Create(fileName, settings))
                {
                    xmlDoc = new XPathDocument(reader);
                }
                XPathNavigator navigator = xmlDoc.CreateNavigator();
                XPathNodeIterator nodeIterator = navigator.Select(expression);

                // For each node, the path attribute is resolved inside the Plugins folder, the
                // type attribute names the plugin, and the node text (the CDATA written by
                // btnSave_Click) is handed to the plugin's Deserialize.
                while (nodeIterator.MoveNext())
                {
                    string path = GetPluginPath(nodeIterator.Current.GetAttribute("path", ""));
                    string name = nodeIterator.Current.GetAttribute("type", "");
                    IActionPanel actionPanel = ActionFactory.Instance.GetInstanceOfPlugin(name, path);
                    actionPanel.Deserialize(nodeIterator.Current.Value);
                    // Appends to the current list rather than replacing it. If a later node fails,
                    // the actions already added stay and the rest are skipped.
                    AddAction(-1, actionPanel);
                }
            }
            catch (Exception)
            {
                MessageBox.Show("An occured trying to load the job, file is corrupted or plugins are missing");
            }
        }

        /// <summary>
        /// Resolves a plugin file name against the Plugins folder, keeping it inside that folder
        /// </summary>
        /// <param name="pluginFile"></param>
        /// <returns></returns>
        private static string GetPluginPath(String pluginFile)
        {
            // Example: the executable in C:\App gives C:\App\Plugins. "X.dll" resolves to
            // C:\App\Plugins\X.dll and passes the check below, while "..\X.dll" resolves to
            // C:\App\X.dll and throws.
            string pluginDir = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Plugins"));
            string fullPath = Path.GetFullPath(Path.Combine(pluginDir, pluginFile));
            // The trailing separator stops a sibling folder such as C:\App\PluginsOther from
            // matching the prefix. A missing attribute gives "", which resolves to the folder
            // itself, fails this check and throws. The comparison ignores case.
            if (!fullPath.StartsWith(pluginDir.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("Plugin path is outside the Plugins folder.", "pluginFile");
            return fullPath;
        }

        /// <summary>
        /// Adds an action to the action list
        /// </summary>
        /// <param name="index"></param>
        /// <param name="actionPanel"></param>
        public void AddAction(int index, IActionPanel actionPanel)
        {
            ActionItem action = new ActionItem(actionPanel);

            // Any negative index appends at the end; LoadJobFromXML, btnNew_Click and
            // ActionList_DragDrop all pass -1.
            if (index < 0)
                ActionStore.GetActionStore().Actions.Add(action);
            else
                ActionStore.GetActionStore().Actions.Insert(index, action);
        }

        /// <summary>
        /// Edits an action
        /// </summary>
        private void EditAction()
        {
            // Only the first selected action is edited, even when several rows are selected.
            if (ActionList.SelectedActions.Count > 0)
            {
                ActionItem action = ActionList.SelectedActions[0];

                if (action != null)
                {
                    IActionPanel actionPanel = action.ConvertToIActionPanel();
                    // The fresh panel is filled from the stored SerializedData, so the editor
                    // opens on the action's saved state.
                    actionPanel.Deserialize(action.SerializedData);

                    using (ActionEditor editor = new ActionEditor(actionPanel))
                    {
                        // The item is updated only on OK, and its status is reset to None. Cancel
                        // leaves the item unchanged.
                        if (editor.ShowDialog(this) == DialogResult.OK)
                        {
                            action.Description = editor.ActionPanel.Description;
                            action.Name = editor.ActionPanel.ActionName;
                            action.CommandLine = editor.ActionPanel.CommandLine;
                            action.SerializedData = editor.ActionPanel.Serialize();
                            action.Status = ActionStatus.None;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Deletes an action
        /// </summary>
        private void DeleteAction()
        {
            if (ActionList.SelectedActions.Count > 0)
            {
                if (MessageBox.Show("Are you sure you want to delete these actions ?", "Delete Actions", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // Removes each selected item from the shared store; nothing is removed unless
                    // the user answers Yes.
                    foreach (ActionItem sAction in ActionList.SelectedActions)
                        ActionStore.GetActionStore().Actions.Remove(sAction);
                }
            }
        }

        #region UIActions

        private void menuBar1_Load(object sender, EventArgs e)
        {
            if (menuBar1 != null)
                menuBar1.LoadActionBox();
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            bool optimizePaths = false;
            // OK turns on path optimization; Cancel still exports, just without it.
            if (MessageBox.Show("Do you want to optimize paths?", "Exporting Job...", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                optimizePaths = true;
            }
            // Template for each action. Example: Name "Copy", Description "d" and CommandLine
            // "copy a b" produce two blank lines, then "REM ActionType: Copy", "REM Description:
            // d" and "copy a b".
            String strActionType = Environment.NewLine + Environment.NewLine +
                                   "REM ActionType: {0}" + Environment.NewLine +
                                   "REM Description: {1}" + Environment.NewLine +
                                   "{2}";
            // The writer is opened before the count is checked, so with an empty list the file is
            // still truncated; it is then closed and notepad is not opened.
            StreamWriter writer = new StreamWriter(FILE_BUFFER_PATH, false);
            if (ActionStore.GetActionStore().Actions.Count > 0)
            {
                try
                {
                    foreach (ActionItem act in ActionStore.GetActionStore().Actions)
                    {
                        writer.Write(string.Format(strActionType, act.Name, act.Description, act.CommandLine));
                    }
                    writer.Flush();
                }
                finally
                {
                    writer.Close();
                }
                // Runs only after the writer is closed, because OptimizeExport opens the same file
                // again to read it and then rewrite it.
                if (optimizePaths)
                {
                    OptimizeExport(FILE_BUFFER_PATH);
                }
                OpenNotepadEditor(FILE_BUFFER_PATH);
            }
            else
            {
                writer.Close();
            }
        }

        private static void OptimizeExport(String FILE_BUFFER_PATH)
        {
            ArrayList matches = new ArrayList();

            // Matches quoted drive paths such as "C:\x y\z" up to the next quote, quoted UNC paths
            // such as "\\srv\share\f", and unquoted drive or UNC paths that run until whitespace.
            // The quotes are kept in the matched value.
            String regExp = "(\"[a-z]:\\\\.*?\"|\"\\\\\\\\[\\w\\.]+\\\\.*?\"|[a-z]:\\\\\\S+|\\\\\\\\[\\w\\.]+\\\\\\S+)";
            RegexOptions options = RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.IgnorePatternWhitespace;
            Regex regex = new Regex(regExp, options);

            String job;
            using (StreamReader reader = new StreamReader(FILE_BUFFER_PATH))
            {
                job = reader.ReadToEnd();
            }

            String varTag;

            MatchCollection mc = regex.Matches(job);

            foreach (Match m in mc)
            {
                // Keeps each distinct path once, so a path that appears many times gets a single
                // variable.
                if (!matches.Contains(m.Value))
                {
                    matches.Add(m.Value);
                }
            }

            // The order set by ComparerByLength decides which path is replaced first, which
            // matters when one path is part of another.
            matches.Sort(ComparerByLength.Default);

            StringBuilder sbVars = new StringBuilder();
            StringBuilder sbJob = new StringBuilder(job);

            // Numbering starts at 1. Example: the paths C:\a\b.txt and "C:\x y" become SET
            // VAR_1=C:\a\b.txt and SET VAR_2="C:\x y", and every occurrence in the job text
            // becomes %VAR_1% or %VAR_2%.
            int i = 0;
            foreach (object match in matches)
            {
                i++;
                varTag = String.Format("VAR_{0}", i);
                sbJob = sbJob.Replace(match.ToString(), "%" + varTag + "%");
                sbVars.AppendFormat("SET {0}={1}{2}", varTag, match, Environment.NewLine);
            }

            // The SET lines and a separator line go before the job, so the variables are defined
            // before any command uses them.
            sbJob.Insert(0, sbVars + "REM ---------------------------------------------" + Environment.NewLine);

            using (StreamWriter writer = new StreamWriter(FILE_BUFFER_PATH))
            {
                writer.Write(sbJob.ToString());
            }
        }

        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            // Walks the selected rows from the last to the first. Each row's target index is its
            // index plus the number of selected actions; for example, with 2 rows selected, the
            // row at index 3 targets index 5.
            for (int i = ActionList.DataGridView.SelectedRows.Count - 1; i >= 0; i--)
            {
                DataGridViewRow row = ActionList.DataGridView.SelectedRows[i];

                ActionStore.GetActionStore().Shift(row.Index, row.Index + ActionList.SelectedActions.Count); //move action down
            }
        }

        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in ActionList.DataGridView.SelectedRows)
            {
                // The target is the row's index minus the number of selected actions; for example,
                // with 2 selected, index 3 targets 1.
                ActionStore.GetActionStore().Shift(row.Index, row.Index - ActionList.SelectedActions.Count); //move action up
            }
        }

        private void btnLoad_Click(object sender, EventArgs e)
        {
            OpenFileDialog openDialog = new OpenFileDialog();
            openDialog.AddExtension = true;
            openDialog.DefaultExt = ".bbj";
            openDialog.Filter = @"Job files (*.bbj)|*.bbj|All files (*.*)|*.*";

            if (openDialog.ShowDialog() == DialogResult.OK)
            {
                // Adds the loaded actions to the current list.
                LoadJobFromXML(openDialog.FileName);
            }
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            // Only a ToolStripAction sender creates an action; any other sender does nothing.
            ToolStripAction actionPanel = sender as ToolStripAction;
            if (actionPanel != null)
            {
                IActionPanel pluginAction = actionPanel.Create();
                using (ActionEditor editor = new ActionEditor(pluginAction))
                {
                    if (editor.ShowDialog(this) == DialogResult.OK)
                    {
                        // The new action is added only when the editor returns OK.
                        AddAction(-1, pluginAction);
                    }
                }
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            EditAction();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            DeleteAction();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.AddExtension = true;
            saveDialog.DefaultExt = ".bbj";
            saveDialog.Filter = @"Job files (*.bbj)|*.bbj|All files (*.*)|*.*";
            if (saveDialog.ShowDialog() == DialogResult.OK)
            {
                StringBuilder builder = new StringBuilder();

                builder.Append("<job>");
                foreach (ActionItem act in ActionStore.GetActionStore().Actions)
                {
                    // Only the plugin's file name is stored, which LoadJobFromXML resolves against
                    // the Plugins folder again. The plugin data goes inside CDATA so it can hold
                    // markup.
                    builder.AppendFormat("<action type='{0}' path='{1}'><![CDATA[{2}]]></action>", act.Type, Path.GetFileName(ActionFactory.Instance.GetAssemblyLocation(act.Type)), act.SerializedData);
                }
                builder.Append("</job>");

                StreamWriter streamWriter = null;
                try
                {
                    // Overwrites any existing file. A write failure shows a message, and the
                    // finally block still closes the writer.
                    streamWriter = new StreamWriter(saveDialog.FileName);
                    streamWriter.Write(builder.ToString());
                }
                catch (Exception)
                {
                    MessageBox.Show("An error occured trying to save the job");
                }
                finally
                {
                    if (streamWriter != null)
                        streamWriter.Close();
                }
            }
        }

        private void btnRun_RunJob(object sender, EventArgs e)
        {
            // Shows or hides the tester panel below the action list.
            splitContainer2.Panel2Collapsed = !splitContainer2.Panel2Collapsed;
        }

        private void ActionList_DragEnter(object sender, DragEventArgs e)
        {
            // Dragging a toolbar action offers Copy. For files, only the first one is checked, and
            // its extension must be exactly ".bbj", because the comparison is case-sensitive.
            if (e.Data.GetData(typeof(ToolStripItem)) is ToolStripAction)
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                string[] fDrop = (string[])e.Data.GetData(DataFormats.FileDrop);

                if ((fDrop != null) && (fDrop.Length > 0))
                {
                    FileInfo fi = new FileInfo(fDrop[0]);
                    if (fi.Extension == ".bbj")
                        e.Effect = DragDropEffects.All;
                }
                else
                    e.Effect = DragDropEffects.None;
            }
        }

        private void ActionList_DragDrop(object sender, DragEventArgs e)
        {
            // Mirrors ActionList_DragEnter: a toolbar action opens the editor for a new action,
            // and a file drop loads only the first file, ignoring any others.
            if (e.Data.GetData(typeof(ToolStripItem)) is ToolStripAction)
            {
                ToolStripAction item = e.Data.GetData(typeof(ToolStripItem)) as ToolStripAction;
                IActionPanel pluginAction = item.Create();
                using (ActionEditor editor = new ActionEditor(pluginAction))
                {
                    if (editor.ShowDialog(this) == DialogResult.OK)
                    {
                        AddAction(-1, pluginAction);
                    }
                }
            }
            else
            {
                string[] fDrop = (string[])e.Data.GetData(DataFormats.FileDrop);

                if ((fDrop != null) && (fDrop.Length > 0))
                {
                    LoadJobFromXML(fDrop[0]);
                }
            }
        }

        private void ActionList_DoubleClickRow(object sender, EventArgs e)
        {
            EditAction();
        }

        private void ActionList_DeleteClickRow(object sender, EventArgs e)
        {
            DeleteAction();
        }

        #endregion
    }
}
