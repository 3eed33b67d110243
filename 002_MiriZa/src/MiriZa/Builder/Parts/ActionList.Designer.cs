namespace MiriZa.Builder.Parts
{
    partial class ActionList
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.BindingSource jobBS;
        public System.Windows.Forms.ImageList ActionListImages;
        public System.Windows.Forms.DataGridView DataGridView;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumnType;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextColumnDescription;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageStatus;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActionList));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.DataGridView = new System.Windows.Forms.DataGridView();
            this.jobBS = new System.Windows.Forms.BindingSource(this.components);
            this.ActionListImages = new System.Windows.Forms.ImageList(this.components);
            this.dataGridViewImageColumnType = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewTextColumnDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewImageStatus = new System.Windows.Forms.DataGridViewImageColumn();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.jobBS)).BeginInit();
            this.SuspendLayout();
            // 
            // DataGridView
            // 
            this.DataGridView.AllowDrop = true;
            this.DataGridView.AllowUserToAddRows = false;
            this.DataGridView.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            this.DataGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.DataGridView.AutoGenerateColumns = false;
            this.DataGridView.BackgroundColor = System.Drawing.Color.White;
            this.DataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.DataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.DataGridView.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.DataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewImageColumnType,
            this.dataGridViewTextColumnDescription,
            this.dataGridViewImageStatus});
            this.DataGridView.DataSource = this.jobBS;
            this.DataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.DataGridView.EnableHeadersVisualStyles = false;
            this.DataGridView.Location = new System.Drawing.Point(0, 0);
            this.DataGridView.Name = "DataGridView";
            this.DataGridView.ReadOnly = true;
            this.DataGridView.RowHeadersVisible = false;
            this.DataGridView.RowTemplate.Height = 42;
            this.DataGridView.RowTemplate.ReadOnly = true;
            this.DataGridView.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.DataGridView.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.DataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DataGridView.Size = new System.Drawing.Size(766, 150);
            this.DataGridView.TabIndex = 0;
            this.DataGridView.VirtualMode = true;
            this.DataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView_CellDoubleClick);
            this.DataGridView.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dataGridView1_CellValueNeeded);
            this.DataGridView.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridView1_CellPainting);
            this.DataGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView1_CellFormatting);
            this.DataGridView.DragEnter += new System.Windows.Forms.DragEventHandler(this.DataGridView_DragEnter);
            this.DataGridView.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dataGridView1_RowPostPaint);
            this.DataGridView.DragDrop += new System.Windows.Forms.DragEventHandler(this.DataGridView_DragDrop);
            // 
            // jobBS
            // 
            this.jobBS.AllowNew = false;
            // 
            // ActionListImages
            // 
            this.ActionListImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.ActionListImages.ImageSize = new System.Drawing.Size(16, 16);
            this.ActionListImages.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // dataGridViewImageColumnType
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopCenter;
            dataGridViewCellStyle2.NullValue = ((object)(resources.GetObject("dataGridViewCellStyle2.NullValue")));
            dataGridViewCellStyle2.Padding = new System.Windows.Forms.Padding(4, 4, 2, 2);
            this.dataGridViewImageColumnType.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewImageColumnType.HeaderText = "";
            this.dataGridViewImageColumnType.Name = "dataGridViewImageColumnType";
            this.dataGridViewImageColumnType.ReadOnly = true;
            this.dataGridViewImageColumnType.Width = 50;
            // 
            // dataGridViewTextColumnDescription
            // 
            this.dataGridViewTextColumnDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle3.Padding = new System.Windows.Forms.Padding(4, 4, 4, 0);
            this.dataGridViewTextColumnDescription.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewTextColumnDescription.HeaderText = "Description";
            this.dataGridViewTextColumnDescription.MinimumWidth = 300;
            this.dataGridViewTextColumnDescription.Name = "dataGridViewTextColumnDescription";
            this.dataGridViewTextColumnDescription.ReadOnly = true;
            // 
            // dataGridViewImageStatus
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.NullValue = ((object)(resources.GetObject("dataGridViewCellStyle4.NullValue")));
            dataGridViewCellStyle4.Padding = new System.Windows.Forms.Padding(4, 4, 2, 2);
            this.dataGridViewImageStatus.DefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewImageStatus.HeaderText = "Status";
            this.dataGridViewImageStatus.Name = "dataGridViewImageStatus";
            this.dataGridViewImageStatus.ReadOnly = true;
            // 
            // ActionList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.DataGridView);
            this.Name = "ActionList";
            this.Size = new System.Drawing.Size(766, 150);
            this.Load += new System.EventHandler(this.ActionGrid_Load);
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.jobBS)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion


    }
}
