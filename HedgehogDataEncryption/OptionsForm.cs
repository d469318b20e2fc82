/*
 * Lets the user edit the options held in LoginInformation. Load copies the decrypt-on-connection
 * flag, the lock-to-known-machines flag, the file types and the file selection type into the
 * controls, and records the starting selection type. While the dialog is open, each item check is
 * written straight into LoginInformation.FileTypes, and radio button changes reset which controls
 * are enabled and whether the selection type differs from the starting one. Closing with OK writes
 * the two flags and the chosen selection type back. Load reads LoginInformation, so a caller must
 * assign it before the form is shown.
 */
using System;
using System.Windows.Forms;
using BusinessLogicUnit;
using BusinessLogicUnit.Entities.Administration;
using SelectionType = BusinessLogicUnit.Enumerations.SelectionType;

namespace HedgehogDataEncryption
{
    public partial class OptionsForm : Form
    {
        public OptionsForm()
        {
            InitializeComponent();
            IsProcessing = false;
            // IsLoading starts true so that the CheckedChanged handlers return early while Load
            // sets a radio button; Load clears it as its last step.
            IsLoading = true;
            // Default Login so Load has an object to read when no caller assigns one.
            LoginInformation = new BusinessLogicUnit.Entities.Administration.Login();
            FileSelectionTypeChanged = false;
        }

        #region Properties

        public Login LoginInformation
        {
            get;
            set;
        }
        /// <summary>
        /// True when the type of the radio button whose handler ran last differs from
        /// OriginalFileSelectionType; no handler sets it while loading.
        /// </summary>
        public bool FileSelectionTypeChanged
        {
            get;
            set;
        }
        public bool IsProcessing
        {
            get;
            set;
        }
        public bool IsLoading
        {
            get;
            set;
        }
        /// <summary>
        /// Set by Load from the stored selection type, with unrecognised values recorded as
        /// EntireDrive.
        /// </summary>
        public SelectionType OriginalFileSelectionType
        {
            get;
            set;
        }

        #endregion

        #region OptionsForm Event Handlers

        /// <summary>
        /// Writes back only on DialogResult.OK, which btnOK sets. File type checks are not written
        /// here: clbxFileTypes_ItemCheck already stored them in LoginInformation.FileTypes as they
        /// changed.
        /// </summary>
        private void OptionsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult == DialogResult.OK)
            {
                this.LoginInformation.DecryptEncryptOnConnection = chbxDecryptOnConnection.Checked;
                // The lock flag goes through a setter method, not a property.
                this.LoginInformation.SetIsLockedToKnownMachines(chbxLockToKnownMachines.Checked);

                // Anything other than ManualSelection or EntireDrive is saved as FileType, so the
                // order of these tests matters.
                if (rbtnManualSelection.Checked == true)
                {
                    this.LoginInformation.FileSelectionType = SelectionType.ManualSelection.ToString();
                }
                else if (rbtnEncryptAllFiles.Checked == true)
                {
                    this.LoginInformation.FileSelectionType = SelectionType.EntireDrive.ToString();
                }
                else
                {
                    this.LoginInformation.FileSelectionType = SelectionType.FileType.ToString();
                }

            }
        }
        private void OptionsForm_Load(object sender, EventArgs e)
        {
            chbxDecryptOnConnection.Checked = LoginInformation.DecryptEncryptOnConnection;
            chbxLockToKnownMachines.Checked = LoginInformation.GetIsLockedToKnownMachines();

            // The list is filled before the radio buttons are set.
            InitialFileTypesCheckBoxes();

            // An unrecognised stored value falls through to the last branch and is treated as EntireDrive.
            if (Enumerations.ConvertToSelectionType(LoginInformation.FileSelectionType) == SelectionType.EntireDrive)
            {
                rbtnEncryptAllFiles.Checked = true;
                this.OriginalFileSelectionType = BusinessLogicUnit.Enumerations.SelectionType.EntireDrive;

            }
            else if (Enumerations.ConvertToSelectionType(LoginInformation.FileSelectionType) == SelectionType.FileType)
            {
                rbtnByFileTypes.Checked = true;
                this.OriginalFileSelectionType = BusinessLogicUnit.Enumerations.SelectionType.FileType;
            }
            else if (Enumerations.ConvertToSelectionType(LoginInformation.FileSelectionType) == SelectionType.ManualSelection)
            {
                rbtnManualSelection.Checked = true;
                this.OriginalFileSelectionType = BusinessLogicUnit.Enumerations.SelectionType.ManualSelection;
            }
            else
            {
                rbtnEncryptAllFiles.Checked = true;
                this.OriginalFileSelectionType = BusinessLogicUnit.Enumerations.SelectionType.EntireDrive;
            }

            // The designer starts the File Types group and Select All disabled; this call is the
            // step that enables them when By File Types was stored and the login is not encrypted.
            UpdateFileSelectionGUI();

            // From here on, radio button clicks run their handlers.
            IsLoading = false;
        }
        #endregion


        #region Method Declarations

        /// <summary>
        /// Fills the checked list in two passes. Items are added in FileTypes order, so list index
        /// i always refers to FileTypes[i], which clbxFileTypes_ItemCheck relies on. Example:
        /// FileTypes [A selected, B not] gives item 0 checked and item 1 unchecked.
        /// </summary>
        private void InitialFileTypesCheckBoxes()
        {
            foreach (FileTypeInfo fileType in LoginInformation.FileTypes)
            {

                clbxFileTypes.Items.Add(fileType);

            }
            for (int i = 0; i < LoginInformation.FileTypes.Count; i++)
            {
                FileTypeInfo fileTypeInfo = LoginInformation.FileTypes[i];

                if (fileTypeInfo.IsSelected)
                {
                    // SetItemCheckState raises ItemCheck, which writes the same IsSelected value
                    // back into FileTypes.
                    clbxFileTypes.SetItemCheckState(i, CheckState.Checked);
                }
                else
                {
                    clbxFileTypes.SetItemCheckState(i, CheckState.Unchecked);
                }

            }
        }

        #endregion //End Method Declarations

        #region GUI Methods

        /// <summary>
        /// ItemCheck is raised before the list changes its check state, so the new state comes from
        /// e.NewValue rather than from the list. Any state other than Checked, including
        /// Indeterminate, is stored as not selected.
        /// </summary>
        private void clbxFileTypes_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            CheckState newCheck = e.NewValue;
            int index = e.Index;
            FileTypeInfo fileTypeInfo = LoginInformation.FileTypes[index];

            if (newCheck == CheckState.Checked)
            {
                fileTypeInfo.IsSelected = true;
            }
            else
            {
                fileTypeInfo.IsSelected = false;
            }
            // Writing the element back into its slot keeps the change whether FileTypeInfo is a
            // class or a struct.
            LoginInformation.FileTypes[index] = fileTypeInfo;


        }
        /// <summary>
        /// Each radio handler passes its own button's type to UpdateSelectionChangeState, whether
        /// that button was just checked or just unchecked.
        /// </summary>
        private void rbtnByFileTypes_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading || IsProcessing)
            {
                return;
            }

            UpdateFileSelectionGUI();
            UpdateSelectionChangeState(BusinessLogicUnit.Enumerations.SelectionType.FileType);

        }
        private void rbtnManualSelection_CheckedChanged(object sender, EventArgs e)
        {
            if(IsLoading || IsProcessing)
            {
                return;
            }

            UpdateFileSelectionGUI();
            UpdateSelectionChangeState(BusinessLogicUnit.Enumerations.SelectionType.ManualSelection);



        }
        private void rbtnEncryptAllFiles_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading || IsProcessing)
            {
                return;
            }

            UpdateFileSelectionGUI();
            UpdateSelectionChangeState(BusinessLogicUnit.Enumerations.SelectionType.EntireDrive);


        }
        /// <summary>
        /// SetItemChecked raises ItemCheck for each item, so FileTypes is updated through
        /// clbxFileTypes_ItemCheck.
        /// </summary>
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            for (int index = 0; index < clbxFileTypes.Items.Count; index++)
            {
                clbxFileTypes.SetItemChecked(index, true);
            }
        }
        /// <summary>
        /// Like btnSelectAll_Click, each change reaches FileTypes through the ItemCheck handler.
        /// </summary>
        private void btnClearSelection_Click(object sender, EventArgs e)
        {
            for (int index = 0; index < clbxFileTypes.Items.Count; index++)
            {
                clbxFileTypes.SetItemChecked(index, false);
            }
        }
        /// <summary>
        /// Gives the same comparison as UpdateSelectionChangeState as a return value, without
        /// setting any state.
        /// </summary>
        private bool IsSelectionChanged(SelectionType selection_Type)
        {
            if (this.OriginalFileSelectionType != selection_Type)
            {
                return true;
            }
            return false;
        }
        private void UpdateSelectionChangeState(SelectionType selection_Type)
        {
            if (this.OriginalFileSelectionType != selection_Type)
            {
                FileSelectionTypeChanged = true;
            }
            else
            {
                FileSelectionTypeChanged = false;
            }
        }
        /// <summary>
        /// Disables the three radio buttons and every control in the File Types group.
        /// </summary>
        private void RadioButtonsDisable()
        {
            rbtnByFileTypes.Enabled = false;
            rbtnEncryptAllFiles.Enabled = false;
            rbtnManualSelection.Enabled = false;
            gbxFileTypes.Enabled = false;
            clbxFileTypes.Enabled = false;
            btnClearSelection.Enabled = false;
            btnSelectAll.Enabled = false;

        }
        /// <summary>
        /// Enables the three radio buttons. Only when By File Types is checked does it enable the
        /// group, the list and Clear Selection; Select All keeps whatever state it had.
        /// </summary>
        private void RadioButtonsEnable()
        {
            rbtnByFileTypes.Enabled = true;
            rbtnEncryptAllFiles.Enabled = true;
            rbtnManualSelection.Enabled = true;


            if (rbtnByFileTypes.Checked == true)
            {
                gbxFileTypes.Enabled = true;
                clbxFileTypes.Enabled = true;
                btnClearSelection.Enabled = true;

            }
        }
        /// <summary>
        /// For an encrypted login, every selection control is disabled. Otherwise only By File
        /// Types enables the group, the list and both buttons. Example: not encrypted with Manual
        /// Selection checked gives all four disabled. If no radio button is checked, nothing
        /// changes.
        /// </summary>
        private void UpdateFileSelectionGUI()
        {
            if (LoginInformation.IsEncrypted == false)
            {
                if (rbtnManualSelection.Checked == true)
                {
                    gbxFileTypes.Enabled = false;
                    clbxFileTypes.Enabled = false;
                    btnClearSelection.Enabled = false;
                    btnSelectAll.Enabled = false;


                }
                else if (rbtnEncryptAllFiles.Checked == true)
                {
                    gbxFileTypes.Enabled = false;
                    clbxFileTypes.Enabled = false;
                    btnClearSelection.Enabled = false;
                    btnSelectAll.Enabled = false;

                }
                else if (rbtnByFileTypes.Checked == true)
                {
                    gbxFileTypes.Enabled = true;
                    clbxFileTypes.Enabled = true;
                    btnClearSelection.Enabled = true;
                    btnSelectAll.Enabled = true;

                }
            }
            else
            {
                RadioButtonsDisable();
            }
        }
        #endregion



    }//End Class
}//End Namespace
