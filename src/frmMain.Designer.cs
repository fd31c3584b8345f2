namespace clippit
{
    partial class frmMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.trayIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.mnuTray = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.gridClips = new System.Windows.Forms.DataGridView();
            this.colIcon = new System.Windows.Forms.DataGridViewImageColumn();
            this.colData = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDelete = new System.Windows.Forms.DataGridViewImageColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridClips)).BeginInit();
            this.SuspendLayout();
            // 
            // trayIcon
            // 
            this.trayIcon.ContextMenuStrip = this.mnuTray;
            this.trayIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("trayIcon.Icon")));
            this.trayIcon.Text = "clippit";
            this.trayIcon.Visible = true;
            this.trayIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.trayIcon_MouseDoubleClick);
            // 
            // mnuTray
            // 
            this.mnuTray.Name = "mnuTray";
            this.mnuTray.Size = new System.Drawing.Size(153, 26);
            this.mnuTray.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mnuTray_ItemClicked);
            // 
            // gridClips
            // 
            this.gridClips.AllowUserToAddRows = false;
            this.gridClips.AllowUserToDeleteRows = false;
            this.gridClips.AllowUserToResizeRows = false;
            this.gridClips.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridClips.ColumnHeadersVisible = false;
            this.gridClips.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colIcon,
            this.colData,
            this.colDelete});
            this.gridClips.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridClips.Location = new System.Drawing.Point(0, 0);
            this.gridClips.Name = "gridClips";
            this.gridClips.ReadOnly = true;
            this.gridClips.RowHeadersVisible = false;
            this.gridClips.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridClips.Size = new System.Drawing.Size(343, 284);
            this.gridClips.TabIndex = 1;
            this.gridClips.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridClips_CellDoubleClick);
            this.gridClips.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridClips_CellContentClick);
            // 
            // colIcon
            // 
            this.colIcon.HeaderText = "Type";
            this.colIcon.Name = "colIcon";
            this.colIcon.ReadOnly = true;
            this.colIcon.Width = 24;
            // 
            // colData
            // 
            this.colData.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colData.HeaderText = "Data";
            this.colData.Name = "colData";
            this.colData.ReadOnly = true;
            // 
            // colDelete
            // 
            this.colDelete.HeaderText = "Delete";
            this.colDelete.Name = "colDelete";
            this.colDelete.ReadOnly = true;
            this.colDelete.Width = 48;
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(343, 284);
            this.Controls.Add(this.gridClips);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmMain";
            this.Text = "clippit";
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.Shown += new System.EventHandler(this.frmMain_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Resize += new System.EventHandler(this.frmMain_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.gridClips)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.NotifyIcon trayIcon;
        private System.Windows.Forms.DataGridView gridClips;
        private System.Windows.Forms.DataGridViewImageColumn colIcon;
        private System.Windows.Forms.DataGridViewTextBoxColumn colData;
        private System.Windows.Forms.DataGridViewImageColumn colDelete;
        private System.Windows.Forms.ContextMenuStrip mnuTray;
    }
}
