using System;
using System.Windows.Forms;

using BuilderUI;

namespace MiriZa.Builder.Parts
{
    /// <summary>
    /// The builder's tool strip. Each button raises its event; the items of the "New" drop-down,
    /// one for each plugin, raise NewAction with the clicked ToolStripAction as sender.
    /// </summary>
    public class MenuBar : UserControl
    {
        public event EventHandler NewAction;
        public event EventHandler EditAction;
        public event EventHandler DeleteAction;
        public event EventHandler MoveUpAction;
        public event EventHandler MoveDownAction;
        public event EventHandler LoadJob;
        public event EventHandler SaveJob;
        public event EventHandler ExportJob;
        public event EventHandler RunJob;

        /// <summary>
        /// A field so that LoadActionBox can fill its drop-down after construction.
        /// </summary>
        private readonly ToolStripDropDownButton btnNew = new ToolStripDropDownButton("New");

        public MenuBar()
        {
            ToolStrip toolStrip = new ToolStrip();
            toolStrip.Dock = DockStyle.Fill;
            toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            // Each lambda reads its event when clicked, so handlers added after construction are
            // still called.
            toolStrip.Items.AddRange(new ToolStripItem[] {
                btnNew,
                new ToolStripButton("Edit", null, (s, e) => Raise(EditAction)),
                new ToolStripButton("Delete", null, (s, e) => Raise(DeleteAction)),
                new ToolStripSeparator(),
                new ToolStripButton("Move Up", null, (s, e) => Raise(MoveUpAction)),
                new ToolStripButton("Move Down", null, (s, e) => Raise(MoveDownAction)),
                new ToolStripSeparator(),
                new ToolStripButton("Load", null, (s, e) => Raise(LoadJob)),
                new ToolStripButton("Save", null, (s, e) => Raise(SaveJob)),
                new ToolStripButton("Export", null, (s, e) => Raise(ExportJob)),
                new ToolStripButton("Run", null, (s, e) => Raise(RunJob))});
            Controls.Add(toolStrip);
        }

        /// <summary>
        /// Fills the "New" drop-down from the plugins of the builder's Plugins folder.
        /// </summary>
        public void LoadActionBox()
        {
            ActionMenuItems menuItems = new ActionMenuItems();
            // The drop-down item is passed on as sender instead of this bar, so a handler can tell
            // which plugin was clicked.
            menuItems.ActionClick += (sender, e) => { if (NewAction != null) NewAction(sender, e); };
            // The bar must be on a BuilderForm when this is called: another form makes the cast
            // throw, and with no form it passes null.
            menuItems.LoadToolBar(btnNew, (BuilderForm)ParentForm);
        }

        /// <summary>
        /// The sender is always this bar, with empty arguments.
        /// </summary>
        private void Raise(EventHandler handler)
        {
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }
}
