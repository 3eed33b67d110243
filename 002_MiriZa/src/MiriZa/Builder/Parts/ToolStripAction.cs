using System;
using System.Drawing;
using System.Windows.Forms;

using MiriZa.Interface;

namespace MiriZa.Builder.Parts
{
    /// <summary>
    /// The item of the "New" drop-down for one plugin type. Clicking it raises the click handler
    /// with the item as sender; dragging it hands it over as a ToolStripItem.
    /// </summary>
    public class ToolStripAction : ToolStripMenuItem
    {
        private readonly IActionPanel actionPanel;

        public ToolStripAction(IActionPanel actionPanel, Image image, EventHandler onClick)
            : base(actionPanel.ActionName, image, onClick)
        {
            this.actionPanel = actionPanel;
        }

        /// <summary>
        /// Gives a new panel of this item's plugin type.
        /// </summary>
        public IActionPanel Create()
        {
            return ActionFactory.Instance.GetInstanceOfPlugin(actionPanel.GetType());
        }

        public void SetStyle()
        {
            DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            ImageScaling = ToolStripItemImageScaling.None;
            ToolTipText = actionPanel.Category + ": " + actionPanel.ActionName;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // The drag starts from the menu that holds the item: Mono's ToolStripItem.DoDragDrop does nothing.
            if (e.Button == MouseButtons.Left)
                Owner.DoDragDrop(new DataObject(typeof(ToolStripItem).FullName, this), DragDropEffects.Copy);
        }
    }
}
