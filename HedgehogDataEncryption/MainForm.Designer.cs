namespace HedgehogDataEncryption
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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

            if (_volumeDeviceClass != null)
            {
                _volumeDeviceClass.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.pnlProgress = new System.Windows.Forms.Panel();
            this.btnMinimizeToTray = new System.Windows.Forms.Button();
            this.btnDecryptDrive = new System.Windows.Forms.Button();
            this.btnEncryptDrive = new System.Windows.Forms.Button();
            this.lblTimeEstimate = new System.Windows.Forms.Label();
            this.lblEncryptionTimeEstimate = new System.Windows.Forms.Label();
            this.lblProcess = new System.Windows.Forms.Label();
            this.lblCurrentProcess = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.pnlFileExplorer = new System.Windows.Forms.Panel();
            this.fileExplorer1 = new HedgehogDataEncryption.UserControls.FileExplorer();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ntiApplicationIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.cmsTrayMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmExit = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlProgress.SuspendLayout();
            this.pnlFileExplorer.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.cmsTrayMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlProgress
            // 
            this.pnlProgress.Controls.Add(this.btnMinimizeToTray);
            this.pnlProgress.Controls.Add(this.btnDecryptDrive);
            this.pnlProgress.Controls.Add(this.btnEncryptDrive);
            this.pnlProgress.Controls.Add(this.lblTimeEstimate);
            this.pnlProgress.Controls.Add(this.lblEncryptionTimeEstimate);
            this.pnlProgress.Controls.Add(this.lblProcess);
            this.pnlProgress.Controls.Add(this.lblCurrentProcess);
            this.pnlProgress.Controls.Add(this.progressBar1);
            this.pnlProgress.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlProgress.Location = new System.Drawing.Point(0, 312);
            this.pnlProgress.Name = "pnlProgress";
            this.pnlProgress.Size = new System.Drawing.Size(647, 91);
            this.pnlProgress.TabIndex = 3;
            // 
            // btnMinimizeToTray
            // 
            this.btnMinimizeToTray.Location = new System.Drawing.Point(519, 56);
            this.btnMinimizeToTray.Name = "btnMinimizeToTray";
            this.btnMinimizeToTray.Size = new System.Drawing.Size(116, 23);
            this.btnMinimizeToTray.TabIndex = 10;
            this.btnMinimizeToTray.Text = "Minimize to Tray";
            this.btnMinimizeToTray.UseVisualStyleBackColor = true;
            this.btnMinimizeToTray.Click += new System.EventHandler(this.btnMinimizeToTray_Click);
            // 
            // btnDecryptDrive
            // 
            this.btnDecryptDrive.Enabled = false;
            this.btnDecryptDrive.Location = new System.Drawing.Point(438, 56);
            this.btnDecryptDrive.Name = "btnDecryptDrive";
            this.btnDecryptDrive.Size = new System.Drawing.Size(75, 23);
            this.btnDecryptDrive.TabIndex = 9;
            this.btnDecryptDrive.Text = "Decrypt";
            this.btnDecryptDrive.UseVisualStyleBackColor = true;
            this.btnDecryptDrive.Click += new System.EventHandler(this.btnDecryptDrive_Click);
            // 
            // btnEncryptDrive
            // 
            this.btnEncryptDrive.Enabled = false;
            this.btnEncryptDrive.Location = new System.Drawing.Point(357, 56);
            this.btnEncryptDrive.Name = "btnEncryptDrive";
            this.btnEncryptDrive.Size = new System.Drawing.Size(75, 23);
            this.btnEncryptDrive.TabIndex = 8;
            this.btnEncryptDrive.Text = "Encrypt";
            this.btnEncryptDrive.UseVisualStyleBackColor = true;
            this.btnEncryptDrive.Click += new System.EventHandler(this.btnEncryptDrive_Click);
            // 
            // lblTimeEstimate
            // 
            this.lblTimeEstimate.AutoSize = true;
            this.lblTimeEstimate.Location = new System.Drawing.Point(408, 8);
            this.lblTimeEstimate.Name = "lblTimeEstimate";
            this.lblTimeEstimate.Size = new System.Drawing.Size(0, 13);
            this.lblTimeEstimate.TabIndex = 7;
            // 
            // lblEncryptionTimeEstimate
            // 
            this.lblEncryptionTimeEstimate.AutoSize = true;
            this.lblEncryptionTimeEstimate.Location = new System.Drawing.Point(215, 8);
            this.lblEncryptionTimeEstimate.Name = "lblEncryptionTimeEstimate";
            this.lblEncryptionTimeEstimate.Size = new System.Drawing.Size(185, 13);
            this.lblEncryptionTimeEstimate.TabIndex = 6;
            this.lblEncryptionTimeEstimate.Text = "Drive Encrypt/Decrypt Time Estimate:";
            // 
            // lblProcess
            // 
            this.lblProcess.AutoSize = true;
            this.lblProcess.Location = new System.Drawing.Point(55, 8);
            this.lblProcess.Name = "lblProcess";
            this.lblProcess.Size = new System.Drawing.Size(0, 13);
            this.lblProcess.TabIndex = 5;
            // 
            // lblCurrentProcess
            // 
            this.lblCurrentProcess.AutoSize = true;
            this.lblCurrentProcess.Location = new System.Drawing.Point(9, 8);
            this.lblCurrentProcess.Name = "lblCurrentProcess";
            this.lblCurrentProcess.Size = new System.Drawing.Size(40, 13);
            this.lblCurrentProcess.TabIndex = 4;
            this.lblCurrentProcess.Text = "Status:";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 24);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(623, 23);
            this.progressBar1.TabIndex = 2;
            // 
            // pnlFileExplorer
            // 
            this.pnlFileExplorer.Controls.Add(this.fileExplorer1);
            this.pnlFileExplorer.Controls.Add(this.menuStrip1);
            this.pnlFileExplorer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFileExplorer.Location = new System.Drawing.Point(0, 0);
            this.pnlFileExplorer.Name = "pnlFileExplorer";
            this.pnlFileExplorer.Size = new System.Drawing.Size(647, 312);
            this.pnlFileExplorer.TabIndex = 4;
            // 
            // fileExplorer1
            // 
            this.fileExplorer1.Cursor = System.Windows.Forms.Cursors.Default;
            this.fileExplorer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fileExplorer1.ExcludedDrives = ((System.Collections.Generic.List<string>)(resources.GetObject("fileExplorer1.ExcludedDrives")));
            this.fileExplorer1.Location = new System.Drawing.Point(0, 24);
            this.fileExplorer1.Name = "fileExplorer1";
            this.fileExplorer1.Size = new System.Drawing.Size(647, 288);
            this.fileExplorer1.TabIndex = 0;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(647, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.optionsToolStripMenuItem,
            this.toolStripSeparator1,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(125, 22);
            this.optionsToolStripMenuItem.Text = "Options...";
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(122, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(125, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // ntiApplicationIcon
            // 
            this.ntiApplicationIcon.ContextMenuStrip = this.cmsTrayMenu;
            this.ntiApplicationIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("ntiApplicationIcon.Icon")));
            this.ntiApplicationIcon.Text = "Hedgehog Data Encryption";
            this.ntiApplicationIcon.DoubleClick += new System.EventHandler(this.ntiApplicationIcon_DoubleClick);
            // 
            // cmsTrayMenu
            // 
            this.cmsTrayMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmOpen,
            this.toolStripSeparator2,
            this.tsmExit});
            this.cmsTrayMenu.Name = "cmsTrayMenu";
            this.cmsTrayMenu.Size = new System.Drawing.Size(104, 54);
            this.cmsTrayMenu.Text = "Open";
            // 
            // tsmOpen
            // 
            this.tsmOpen.Name = "tsmOpen";
            this.tsmOpen.Size = new System.Drawing.Size(103, 22);
            this.tsmOpen.Text = "Open";
            this.tsmOpen.Click += new System.EventHandler(this.tsmOpen_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(100, 6);
            // 
            // tsmExit
            // 
            this.tsmExit.Name = "tsmExit";
            this.tsmExit.Size = new System.Drawing.Size(103, 22);
            this.tsmExit.Text = "Exit";
            this.tsmExit.Click += new System.EventHandler(this.tsmExit_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(647, 403);
            this.Controls.Add(this.pnlFileExplorer);
            this.Controls.Add(this.pnlProgress);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Hedgehog Data";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Resize += new System.EventHandler(this.EncryptionManagerForm_Resize);
            this.pnlProgress.ResumeLayout(false);
            this.pnlProgress.PerformLayout();
            this.pnlFileExplorer.ResumeLayout(false);
            this.pnlFileExplorer.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.cmsTrayMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlProgress;
        public System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Panel pnlFileExplorer;
        private HedgehogDataEncryption.UserControls.FileExplorer fileExplorer1;
        private System.Windows.Forms.Label lblProcess;
        private System.Windows.Forms.Label lblCurrentProcess;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.Label lblEncryptionTimeEstimate;
        private System.Windows.Forms.Label lblTimeEstimate;
        private System.Windows.Forms.Button btnEncryptDrive;
        private System.Windows.Forms.Button btnDecryptDrive;
        private System.Windows.Forms.NotifyIcon ntiApplicationIcon;
        private System.Windows.Forms.ContextMenuStrip cmsTrayMenu;
        private System.Windows.Forms.ToolStripMenuItem tsmOpen;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem tsmExit;
        private System.Windows.Forms.Button btnMinimizeToTray;
    }
}
