namespace HedgehogDataEncryption.UserControls
{
    partial class FileExplorer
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileExplorer));
            this.spnlFileExplorer = new System.Windows.Forms.SplitContainer();
            this.tvwFolderTree = new System.Windows.Forms.TreeView();
            this.cmsFolderOptions = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ilsNodeIcons = new System.Windows.Forms.ImageList(this.components);
            this.lvwFiles = new System.Windows.Forms.ListView();
            this.cmsFileOptions = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.spnlFileExplorer.Panel1.SuspendLayout();
            this.spnlFileExplorer.Panel2.SuspendLayout();
            this.spnlFileExplorer.SuspendLayout();
            this.cmsFolderOptions.SuspendLayout();
            this.cmsFileOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // spnlFileExplorer
            // 
            this.spnlFileExplorer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spnlFileExplorer.Location = new System.Drawing.Point(0, 0);
            this.spnlFileExplorer.Name = "spnlFileExplorer";
            // 
            // spnlFileExplorer.Panel1
            // 
            this.spnlFileExplorer.Panel1.Controls.Add(this.tvwFolderTree);
            // 
            // spnlFileExplorer.Panel2
            // 
            this.spnlFileExplorer.Panel2.Controls.Add(this.lvwFiles);
            this.spnlFileExplorer.Size = new System.Drawing.Size(634, 373);
            this.spnlFileExplorer.SplitterDistance = 210;
            this.spnlFileExplorer.TabIndex = 1;
            // 
            // tvwFolderTree
            // 
            this.tvwFolderTree.ContextMenuStrip = this.cmsFolderOptions;
            this.tvwFolderTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvwFolderTree.ImageIndex = 0;
            this.tvwFolderTree.ImageList = this.ilsNodeIcons;
            this.tvwFolderTree.Location = new System.Drawing.Point(0, 0);
            this.tvwFolderTree.Name = "tvwFolderTree";
            this.tvwFolderTree.SelectedImageIndex = 0;
            this.tvwFolderTree.Size = new System.Drawing.Size(210, 373);
            this.tvwFolderTree.TabIndex = 0;
            this.tvwFolderTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwFileTree_AfterSelect);
            // 
            // cmsFolderOptions
            // 
            this.cmsFolderOptions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addFolderToolStripMenuItem,
            this.removeFolderToolStripMenuItem});
            this.cmsFolderOptions.Name = "cmsFolderOptions";
            this.cmsFolderOptions.Size = new System.Drawing.Size(153, 70);
            // 
            // addFolderToolStripMenuItem
            // 
            this.addFolderToolStripMenuItem.Name = "addFolderToolStripMenuItem";
            this.addFolderToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.addFolderToolStripMenuItem.Text = "Add";
            // 
            // removeFolderToolStripMenuItem
            // 
            this.removeFolderToolStripMenuItem.Name = "removeFolderToolStripMenuItem";
            this.removeFolderToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.removeFolderToolStripMenuItem.Text = "Remove";
            // 
            // ilsNodeIcons
            // 
            this.ilsNodeIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilsNodeIcons.ImageStream")));
            this.ilsNodeIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.ilsNodeIcons.Images.SetKeyName(0, "FolderClose.bmp");
            this.ilsNodeIcons.Images.SetKeyName(1, "FolderOpen.bmp");
            this.ilsNodeIcons.Images.SetKeyName(2, "35FLOPPY.ICO");
            this.ilsNodeIcons.Images.SetKeyName(3, "525FLOP1.ICO");
            this.ilsNodeIcons.Images.SetKeyName(4, "File.bmp");
            this.ilsNodeIcons.Images.SetKeyName(5, "Close.bmp");
            this.ilsNodeIcons.Images.SetKeyName(6, "FloppyDrive.bmp");
            this.ilsNodeIcons.Images.SetKeyName(7, "MyComputer.bmp");
            this.ilsNodeIcons.Images.SetKeyName(8, "Explorer.bmp");
            this.ilsNodeIcons.Images.SetKeyName(9, "Recycle.bmp");
            // 
            // lvwFiles
            // 
            this.lvwFiles.ContextMenuStrip = this.cmsFileOptions;
            this.lvwFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwFiles.Location = new System.Drawing.Point(0, 0);
            this.lvwFiles.MultiSelect = false;
            this.lvwFiles.Name = "lvwFiles";
            this.lvwFiles.Size = new System.Drawing.Size(420, 373);
            this.lvwFiles.TabIndex = 0;
            this.lvwFiles.UseCompatibleStateImageBehavior = false;
            this.lvwFiles.View = System.Windows.Forms.View.Details;
            // 
            // cmsFileOptions
            // 
            this.cmsFileOptions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addFileToolStripMenuItem,
            this.removeFileToolStripMenuItem});
            this.cmsFileOptions.Name = "cmsFileOptions";
            this.cmsFileOptions.Size = new System.Drawing.Size(118, 48);
            // 
            // addFileToolStripMenuItem
            // 
            this.addFileToolStripMenuItem.Name = "addFileToolStripMenuItem";
            this.addFileToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.addFileToolStripMenuItem.Text = "Add";
            // 
            // removeFileToolStripMenuItem
            // 
            this.removeFileToolStripMenuItem.Name = "removeFileToolStripMenuItem";
            this.removeFileToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.removeFileToolStripMenuItem.Text = "Remove";
            // 
            // FileExplorer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.spnlFileExplorer);
            this.Name = "FileExplorer";
            this.Size = new System.Drawing.Size(634, 373);
            this.Load += new System.EventHandler(this.FileExplorer_Load);
            this.spnlFileExplorer.Panel1.ResumeLayout(false);
            this.spnlFileExplorer.Panel2.ResumeLayout(false);
            this.spnlFileExplorer.ResumeLayout(false);
            this.cmsFolderOptions.ResumeLayout(false);
            this.cmsFileOptions.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer spnlFileExplorer;
        private System.Windows.Forms.TreeView tvwFolderTree;
        private System.Windows.Forms.ListView lvwFiles;
        private System.Windows.Forms.ImageList ilsNodeIcons;
        public System.Windows.Forms.ToolStripMenuItem addFileToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem removeFileToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem addFolderToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem removeFolderToolStripMenuItem;
        public System.Windows.Forms.ContextMenuStrip cmsFileOptions;
        public System.Windows.Forms.ContextMenuStrip cmsFolderOptions;
    }
}
