namespace BuilderUI
{
    partial class BuilderForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BuilderForm));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tsState = new System.Windows.Forms.ToolStripStatusLabel();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.SmallImages = new System.Windows.Forms.ImageList(this.components);
            this.ActionList = new MiriZa.Builder.Parts.ActionList();
            this.ActionTester = new BuilderUI.Parts.ActionTester();
            this.menuBar1 = new MiriZa.Builder.Parts.MenuBar();
            this.menuBar1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsState});
            this.statusStrip1.Location = new System.Drawing.Point(0, 522);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(765, 22);
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tsState
            // 
            this.tsState.Name = "tsState";
            this.tsState.Size = new System.Drawing.Size(32, 17);
            this.tsState.Text = "Done";
            // 
            // splitContainer2
            // 
            this.splitContainer2.BackColor = System.Drawing.SystemColors.ControlDark;
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 49);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.ActionList);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.ActionTester);
            this.splitContainer2.Size = new System.Drawing.Size(765, 473);
            this.splitContainer2.SplitterDistance = 239;
            this.splitContainer2.SplitterWidth = 1;
            this.splitContainer2.TabIndex = 1;
            // 
            // SmallImages
            // 
            this.SmallImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("SmallImages.ImageStream")));
            this.SmallImages.TransparentColor = System.Drawing.Color.Transparent;
            this.SmallImages.Images.SetKeyName(0, "StatusAborted");
            this.SmallImages.Images.SetKeyName(1, "StatusPending");
            this.SmallImages.Images.SetKeyName(2, "StatusFails");
            this.SmallImages.Images.SetKeyName(3, "StatusRunning");
            this.SmallImages.Images.SetKeyName(4, "StatusNone");
            this.SmallImages.Images.SetKeyName(5, "StatusSuccess");
            // 
            // ActionList
            // 
            this.ActionList.AllowDrop = true;
            this.ActionList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ActionList.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.ActionList.Location = new System.Drawing.Point(0, 0);
            this.ActionList.Name = "ActionList";
            this.ActionList.Size = new System.Drawing.Size(765, 239);
            this.ActionList.TabIndex = 0;
            this.ActionList.DoubleClickRow += new System.EventHandler(this.ActionList_DoubleClickRow);
            this.ActionList.DeleteClickRow += new System.EventHandler(this.ActionList_DeleteClickRow);
            this.ActionList.DragDrop += new System.Windows.Forms.DragEventHandler(this.ActionList_DragDrop);
            this.ActionList.DragEnter += new System.Windows.Forms.DragEventHandler(this.ActionList_DragEnter);
            // 
            // ActionTester
            // 
            this.ActionTester.BackColor = System.Drawing.SystemColors.ControlDark;
            this.ActionTester.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ActionTester.Location = new System.Drawing.Point(0, 0);
            this.ActionTester.Name = "ActionTester";
            this.ActionTester.Size = new System.Drawing.Size(765, 233);
            this.ActionTester.TabIndex = 0;
            // 
            // menuBar1
            // 
            this.menuBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.menuBar1.Location = new System.Drawing.Point(0, 0);
            this.menuBar1.Name = "menuBar1";
            this.menuBar1.Size = new System.Drawing.Size(765, 49);
            this.menuBar1.TabIndex = 2;
            this.menuBar1.NewAction += new System.EventHandler(this.btnNew_Click);
            this.menuBar1.DeleteAction += new System.EventHandler(this.btnDelete_Click);
            this.menuBar1.ExportJob += new System.EventHandler(this.btnExport_Click);
            this.menuBar1.MoveUpAction += new System.EventHandler(this.btnMoveUp_Click);
            this.menuBar1.Load += new System.EventHandler(this.menuBar1_Load);
            this.menuBar1.EditAction += new System.EventHandler(this.btnEdit_Click);
            this.menuBar1.LoadJob += new System.EventHandler(this.btnLoad_Click);
            this.menuBar1.MoveDownAction += new System.EventHandler(this.btnMoveDown_Click);
            this.menuBar1.RunJob += new System.EventHandler(this.btnRun_RunJob);
            this.menuBar1.SaveJob += new System.EventHandler(this.btnSave_Click);
            // 
            // BuilderForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(765, 544);
            this.Controls.Add(this.splitContainer2);
            this.Controls.Add(this.menuBar1);
            this.Controls.Add(this.statusStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "BuilderForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MiriZa - Mivono Solutions";
            this.Resize += new System.EventHandler(this.BuilderForm_Resize);
            this.Load += new System.EventHandler(this.BuilderForm_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.menuBar1.ResumeLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tsState;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private MiriZa.Builder.Parts.MenuBar menuBar1;
        private BuilderUI.Parts.ActionTester ActionTester;
        public System.Windows.Forms.ImageList SmallImages;
        public MiriZa.Builder.Parts.ActionList ActionList;

    }
}
