using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using MiriZa.Builder.Properties;

namespace MiriZa.Builder.Parts
{
   public partial class ActionList : UserControl
   {
      // Status images.
      private Bitmap _successImage;
      private Bitmap _abortedImage;
      private Bitmap _failureImage;
      private Bitmap _runningImage;
      private Bitmap _pendingImage;
      private Bitmap _noneImage;

      // Font for this control.
      private Font _font;
      private static ActionStore _store;

      public event DragEventHandler DragDrop;
      public event DragEventHandler DragEnter;
      public event EventHandler     DoubleClickRow;
      public event EventHandler     DeleteClickRow;

      public ActionList()
      {
         InitializeComponent();
      }

      /// <summary>
      ///   Loads the data.
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void ActionGrid_Load(object sender, EventArgs e)
      {
         this.Dock = DockStyle.Fill;

         _pendingImage = Resources.Pending;
         _successImage = Resources.Success;
         _abortedImage = Resources.Aborted;
         _failureImage = Resources.Failure;
         _runningImage = Resources.Running;
         _noneImage = Resources.None;

         // The store is shared through a static field, so every ActionList instance binds to the
         // same Actions collection.
         _store       = ActionStore.GetActionStore();
         jobBS.DataSource   = _store.Actions;
         DataGridView.DataSource   = jobBS;

         SetFont();
         // This is a static event, so the subscription keeps the control reachable until it is
         // removed; each Load adds another handler.
         Microsoft.Win32.SystemEvents.UserPreferenceChanged += SystemEvents_UserPreferenceChanged;
      }

      /// <summary>
      ///   Responds to user preference changes
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void SystemEvents_UserPreferenceChanged(object sender, Microsoft.Win32.UserPreferenceChangedEventArgs e)
      {
         SetFont();
      }
      /// <summary>
      /// Provides a collection that contains all selected Action items.
      /// </summary>
      public List<ActionItem> SelectedActions
      {
         get
         {
            List<ActionItem> ret = new List<ActionItem>();
            for (int nRow = 0; nRow < DataGridView.Rows.Count; nRow++)
            {
               if (DataGridView.Rows[nRow].Selected)
               {
                  // Rows are mapped to the store by index, so this assumes the grid rows follow
                  // the store's Actions list in the same order with no sorting or filtering.
                  ret.Add(ActionStore.GetActionStore().Actions[nRow]);
               }
            }

            return ret;
         }
      }

      private void SetFont()
      {
         // Base the font on the icon title font.
         _font = SystemFonts.IconTitleFont;
         // The height is only recomputed when the font actually changes, so repeated preference
         // notifications leave the row height alone.
         if (this.Font != _font)
         {
            this.Font = _font;

            // Get the size of the "I" in the font.  Since the row often contains a multi-line string,
            // set the default height to 2x that.
            DataGridView.RowTemplate.Height = ( TextRenderer.MeasureText("I", _font).Height + 5) * 2;
         }
      }

      /// <summary>
      ///   Event to responsd to needed cell values
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void dataGridView1_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
      {
         // Return the type image from the image list.
         if (e.ColumnIndex == 0)
         {
            // The type image is looked up by the item's ImageKey, so the key must exist in
            // ActionListImages for an icon to show.
            e.Value = ActionListImages.Images[((ActionItem)this.jobBS[e.RowIndex]).ImageKey];
         }

         // Return the status image by matching the item's status to the
         // known images.
         if (e.ColumnIndex == 2)
         {
            var item = ((ActionItem) this.jobBS[e.RowIndex]);
            switch (item.Status)
            {
               case ActionStatus.Success:
                  e.Value = _successImage;
                  break;
               case ActionStatus.Fails:
                  e.Value = _failureImage;
                  break;
               case ActionStatus.Pending:
                  e.Value = _pendingImage;
                  break;
               case ActionStatus.Running:
                  e.Value = _runningImage;
                  break;
               case ActionStatus.Aborted:
                  e.Value = _abortedImage;
                  break;
               // Any status without its own image, including values added later, falls back to the
               // None image.
               default:
                  e.Value = _noneImage;
                  break;
            }
         }
      }

      private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
      {
      }

      /// <summary>
      ///   Paint the gestalt cell for the description cell. Then handle the images of the other cells.
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
      {
         // Row index -1 is the header row; it is left to the default painting so the column
         // headers still draw.
         if ((e.ColumnIndex == 1) && (e.RowIndex >= 0))
         {
            Graphics g = e.Graphics;
            bool selected     = (e.State & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected;
            Color foreColor      = (!selected) ? e.CellStyle.ForeColor : e.CellStyle.SelectionForeColor;
            Color backColor      = (!selected) ? e.CellStyle.BackColor : e.CellStyle.SelectionBackColor;
            Font font      = e.CellStyle.Font;
            // The first line is drawn in a regular-style copy of the cell font, while the second
            // line goes back to the cell font itself.
            font           = new Font(font, FontStyle.Regular);

            String firstLine = ((ActionItem) this.jobBS[e.RowIndex]).Description;
            String secondLine = ((ActionItem) this.jobBS[e.RowIndex]).CommandLine;
            Size size      = TextRenderer.MeasureText(e.Graphics, firstLine, font);

            int left = e.CellBounds.Left + e.CellStyle.Padding.Left;
            int top = e.CellBounds.Top + e.CellStyle.Padding.Top;
            int width = e.CellBounds.Width - (e.CellStyle.Padding.Left + e.CellStyle.Padding.Right);
            // cy is one text line plus the vertical padding; with the description column's padding
            // of 4 top and 0 bottom, a 13-pixel line gives 17.
            int cy = size.Height + (e.CellStyle.Padding.Top + e.CellStyle.Padding.Bottom);

            // Clear the display area.
            using (SolidBrush brush = new SolidBrush(backColor))
               g.FillRectangle(brush, e.CellBounds);

            // First line.
            TextRenderer.DrawText(e.Graphics, firstLine, font, 
                                  new Rectangle(left, top, width, cy),
                                  foreColor,
                                  TextFormatFlags.EndEllipsis | TextFormatFlags.PreserveGraphicsClipping);
            // Unselected rows show the command line in gray; selected rows keep the selection
            // color so the text stays readable on the highlight.
            if (!selected)
            {
               foreColor = Color.Gray;
            }

            font.Dispose();
            font = e.CellStyle.Font;
            // The second line starts one pixel above the end of the first band, so the two lines
            // sit close together.
            top = top + cy - 1;
            TextRenderer.DrawText(e.Graphics, secondLine, font,
                                  new Rectangle(left, top, width, cy),
                                  foreColor,
                                  TextFormatFlags.EndEllipsis | TextFormatFlags.PreserveGraphicsClipping);
            // Marking the cell handled stops the grid from painting the bound text over the custom
            // two-line layout.
            e.Handled = true;
            return;
         }

         // Handle the other cell painting to get the icons to show.
         if ((e.ColumnIndex == 0) && (e.RowIndex >= 0))
         {
            // The type cell paints everything except the focus rectangle, so the focus frame is
            // drawn once for the whole row in RowPostPaint.
            e.Paint(e.ClipBounds, e.PaintParts & ~DataGridViewPaintParts.Focus);
            e.Handled = true;
         }
      }

      /// <summary>
      ///   Once a row is painted, figure out if it's the executing row.  And if it is, show it with a different color.
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void dataGridView1_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
      {
         // Only the row at the binding source's current position gets the focus frame; every other
         // row gets a light gray outline.
         if (e.RowIndex == jobBS.Position)
         {
            // We have two rows for each cell yet use the same ROW's selection to display as a single entity.
            // The Description cell explicitly paints it's cell. As such, I need to redo the borders of the 
            // row in order to create a single ledge.

            // Can't use data grid selections.  This only selects one cell or another. This way I can select the 
            // rectangle and do everything.
            e.DrawFocus(e.RowBounds, true);
         }
         else
         {
            using (Pen p = new Pen(Color.LightGray))
            {
               e.Graphics.DrawRectangle(p, e.RowBounds);
            }
         }
      }

      private void DataGridView_DragEnter(object sender, DragEventArgs e)
      {
         // Drag and double-click events are re-raised with this control as the sender so the host
         // works with the list rather than the inner grid.
         DragEnter(this, e);
      }

      private void DataGridView_DragDrop(object sender, DragEventArgs e)
      {
         DragDrop(this, e);
      }

      private void DataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
      {
         DoubleClickRow(this, e);
      }

      protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
      {
         Keys key = (Keys)(msg.WParam.ToInt32() & (int)Keys.KeyCode);
         
         // 0x100 is WM_KEYDOWN; Delete is only forwarded when the current row is also selected, so
         // a focused but unselected row is not deleted.
         if (msg.Msg == 0x100 && key == Keys.Delete && DataGridView.CurrentRow != null && DataGridView.CurrentRow.Selected)
         {
            DeleteClickRow(this, new EventArgs());
            // Returning true consumes the key so the grid does not handle Delete too.
            return true;    // indicate that you handled this keystroke
         }

         //    Let the parent class handle this keystroke
         return base.ProcessCmdKey(ref msg, keyData);
      }
   }
}
