using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
namespace HedgehogDataEncryption
{
    partial class OptionsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsForm));
            this.chbxDecryptOnConnection = new System.Windows.Forms.CheckBox();
            this.chbxLockToKnownMachines = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbxFileTypes = new System.Windows.Forms.GroupBox();
            this.clbxFileTypes = new System.Windows.Forms.CheckedListBox();
            this.rbtnEncryptAllFiles = new System.Windows.Forms.RadioButton();
            this.rbtnManualSelection = new System.Windows.Forms.RadioButton();
            this.rbtnByFileTypes = new System.Windows.Forms.RadioButton();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.btnClearSelection = new System.Windows.Forms.Button();
            this.gbxFileTypes.SuspendLayout();
            this.SuspendLayout();
            // 
            // chbxDecryptOnConnection
            // 
            this.chbxDecryptOnConnection.AutoSize = true;
            this.chbxDecryptOnConnection.Location = new System.Drawing.Point(238, 12);
            this.chbxDecryptOnConnection.Name = "chbxDecryptOnConnection";
            this.chbxDecryptOnConnection.Size = new System.Drawing.Size(198, 17);
            this.chbxDecryptOnConnection.TabIndex = 0;
            this.chbxDecryptOnConnection.Text = "Decrypt automatically on connection";
            this.chbxDecryptOnConnection.UseVisualStyleBackColor = true;
            // 
            // chbxLockToKnownMachines
            // 
            this.chbxLockToKnownMachines.AutoSize = true;
            this.chbxLockToKnownMachines.Location = new System.Drawing.Point(238, 35);
            this.chbxLockToKnownMachines.Name = "chbxLockToKnownMachines";
            this.chbxLockToKnownMachines.Size = new System.Drawing.Size(145, 17);
            this.chbxLockToKnownMachines.TabIndex = 1;
            this.chbxLockToKnownMachines.Text = "Lock to known machines";
            this.chbxLockToKnownMachines.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(141, 279);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(222, 279);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // gbxFileTypes
            // 
            this.gbxFileTypes.Controls.Add(this.btnClearSelection);
            this.gbxFileTypes.Controls.Add(this.clbxFileTypes);
            this.gbxFileTypes.Controls.Add(this.btnSelectAll);
            this.gbxFileTypes.Enabled = false;
            this.gbxFileTypes.Location = new System.Drawing.Point(12, 82);
            this.gbxFileTypes.Name = "gbxFileTypes";
            this.gbxFileTypes.Size = new System.Drawing.Size(338, 191);
            this.gbxFileTypes.TabIndex = 5;
            this.gbxFileTypes.TabStop = false;
            this.gbxFileTypes.Text = "File Types";
            // 
            // clbxFileTypes
            // 
            this.clbxFileTypes.FormattingEnabled = true;
            this.clbxFileTypes.Location = new System.Drawing.Point(15, 22);
            this.clbxFileTypes.Name = "clbxFileTypes";
            this.clbxFileTypes.Size = new System.Drawing.Size(205, 154);
            this.clbxFileTypes.TabIndex = 0;
            this.clbxFileTypes.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clbxFileTypes_ItemCheck);
            // 
            // rbtnEncryptAllFiles
            // 
            this.rbtnEncryptAllFiles.AutoSize = true;
            this.rbtnEncryptAllFiles.Checked = true;
            this.rbtnEncryptAllFiles.Location = new System.Drawing.Point(12, 11);
            this.rbtnEncryptAllFiles.Name = "rbtnEncryptAllFiles";
            this.rbtnEncryptAllFiles.Size = new System.Drawing.Size(99, 17);
            this.rbtnEncryptAllFiles.TabIndex = 6;
            this.rbtnEncryptAllFiles.TabStop = true;
            this.rbtnEncryptAllFiles.Text = "Encrypt All Files";
            this.rbtnEncryptAllFiles.UseVisualStyleBackColor = true;
            this.rbtnEncryptAllFiles.CheckedChanged += new System.EventHandler(this.rbtnEncryptAllFiles_CheckedChanged);
            // 
            // rbtnManualSelection
            // 
            this.rbtnManualSelection.AutoSize = true;
            this.rbtnManualSelection.Location = new System.Drawing.Point(12, 34);
            this.rbtnManualSelection.Name = "rbtnManualSelection";
            this.rbtnManualSelection.Size = new System.Drawing.Size(107, 17);
            this.rbtnManualSelection.TabIndex = 7;
            this.rbtnManualSelection.Text = "Manual Selection";
            this.rbtnManualSelection.UseVisualStyleBackColor = true;
            this.rbtnManualSelection.CheckedChanged += new System.EventHandler(this.rbtnManualSelection_CheckedChanged);
            // 
            // rbtnByFileTypes
            // 
            this.rbtnByFileTypes.AutoSize = true;
            this.rbtnByFileTypes.Location = new System.Drawing.Point(12, 57);
            this.rbtnByFileTypes.Name = "rbtnByFileTypes";
            this.rbtnByFileTypes.Size = new System.Drawing.Size(88, 17);
            this.rbtnByFileTypes.TabIndex = 8;
            this.rbtnByFileTypes.Text = "By File Types";
            this.rbtnByFileTypes.UseVisualStyleBackColor = true;
            this.rbtnByFileTypes.CheckedChanged += new System.EventHandler(this.rbtnByFileTypes_CheckedChanged);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Enabled = false;
            this.btnSelectAll.Location = new System.Drawing.Point(226, 22);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(103, 23);
            this.btnSelectAll.TabIndex = 1;
            this.btnSelectAll.Text = "Select All";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // btnClearSelection
            // 
            this.btnClearSelection.Location = new System.Drawing.Point(226, 51);
            this.btnClearSelection.Name = "btnClearSelection";
            this.btnClearSelection.Size = new System.Drawing.Size(103, 23);
            this.btnClearSelection.TabIndex = 2;
            this.btnClearSelection.Text = "Clear Selection";
            this.btnClearSelection.UseVisualStyleBackColor = true;
            this.btnClearSelection.Click += new System.EventHandler(this.btnClearSelection_Click);
            // 
            // OptionsForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(438, 308);
            this.Controls.Add(this.rbtnByFileTypes);
            this.Controls.Add(this.rbtnManualSelection);
            this.Controls.Add(this.rbtnEncryptAllFiles);
            this.Controls.Add(this.gbxFileTypes);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.chbxLockToKnownMachines);
            this.Controls.Add(this.chbxDecryptOnConnection);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "OptionsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.Load += new System.EventHandler(this.OptionsForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OptionsForm_FormClosing);
            this.gbxFileTypes.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public CheckBox chbxDecryptOnConnection;
        public CheckBox chbxLockToKnownMachines;
        private Button btnOK;
        private Button btnCancel;
        private GroupBox gbxFileTypes;
        private CheckedListBox clbxFileTypes;
        public RadioButton rbtnEncryptAllFiles;
        public RadioButton rbtnManualSelection;
        public RadioButton rbtnByFileTypes;
        private Button btnClearSelection;
        private Button btnSelectAll;
    }
}
