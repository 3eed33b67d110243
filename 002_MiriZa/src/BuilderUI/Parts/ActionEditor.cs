using System.Drawing;
using System.Windows.Forms;

using MiriZa.Interface;

namespace BuilderUI.Parts
{
    /// <summary>
    /// A dialog that shows a plugin's panel with OK and Cancel.
    /// </summary>
    public class ActionEditor : Form
    {
        private readonly IActionPanel actionPanel;

        public ActionEditor(IActionPanel actionPanel)
        {
            this.actionPanel = actionPanel;

            Control panel = (Control)actionPanel;
            // The size is read before Dock Fill, so the dialog can be sized from the panel's own
            // size plus the button row.
            Size panelSize = panel.Size;
            panel.Dock = DockStyle.Fill;

            Button btnOK = new Button();
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            Button btnCancel = new Button();
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            // With a button's default height of 23, the row is 23 + 12 = 35 pixels.
            buttons.Height = btnOK.Height + 12;
            // RightToLeft puts the first control rightmost, so Cancel sits at the right with OK to
            // its left.
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOK });

            // The Fill panel is added before the Bottom row. Docking runs from the last added
            // control, so the row takes its strip first and the panel fills the rest.
            Controls.Add(panel);
            Controls.Add(buttons);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = actionPanel.ActionName;
            ClientSize = new Size(panelSize.Width, panelSize.Height + buttons.Height);
        }

        public IActionPanel ActionPanel
        {
            get { return actionPanel; }
        }
    }
}
