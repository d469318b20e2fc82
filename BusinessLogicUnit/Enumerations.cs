using System;

// DataAccessLayer, references DataAccessLayer project in solution as well
using DataAccessLayer;

/// <summary>
/// Enumerations.cs
/// 
/// Enumerators live here.
/// </summary>
/// 
namespace BusinessLogicUnit
{
    /// <summary>
    /// Turns stored or displayed text back into enum values. Each converter upper-cases both sides
    /// with the invariant culture, so "entiredrive" and "EntireDrive" both match.
    /// </summary>
    public static class Enumerations
    {
        /// <summary>
        /// Member order fixes the underlying integers (Secure is 0, Unknown is 5), so reordering
        /// changes any value cast to or from an int.
        /// </summary>
        public enum DriveState
        {
            Secure,
            Unsecured,
            EjectedImproperly,
            NotRegistered,
            NewDrive,
            Unknown
        } // END DRIVE STATE

        //enumeration for user roles
        public enum UserRole
        {
            User,
            AdminViewer,
            AdminEditor,
            AdminEditorViewer,
            System,
            Unknown
        } // END USER ROLE ENUM

        //enumeration for likely states of Drive Monitor UI
        public enum SelectionType
        {
            EntireDrive,
            ManualSelection,
            FileType,
            Unknown,
        } // END SELECTION TYPE ENUM

        // enumeration for database registration attempts
        public enum RegistrationResult
        {
            UserExists,
            Success,
            Failure,
            Unknown
        } //END REGISTRATION RESULT

        /// <summary>
        /// Only a whole member name matches, in any case. Any other text, including an empty
        /// string, gives Unknown. A null value throws at ToUpperInvariant.
        /// </summary>
        public static SelectionType ConvertToSelectionType(String value)
        {
            //if the passed value is entire drive, return the entire drive enum
            if (value.ToUpperInvariant() == SelectionType.EntireDrive.ToString().ToUpperInvariant())
            {
                return SelectionType.EntireDrive;
            }

            //if the value is manual selection, return the manual selection enum
            if (value.ToUpperInvariant() == SelectionType.ManualSelection.ToString().ToUpperInvariant())
            {
                return SelectionType.ManualSelection;
            }

            //if the value is the file type, return the file type enum
            if (value.ToUpperInvariant() == SelectionType.FileType.ToString().ToUpperInvariant())
            {
                return SelectionType.FileType;
            }

            //return unknown as a last resort.
            return SelectionType.Unknown;
        } // END ConvertToSelectionType

        /// <summary>
        /// Unmatched text gives Unknown, not Failure, so callers must handle Unknown on its own.
        /// </summary>
        public static RegistrationResult ConvertToRegistrationResult(String value)
        {
            //return failure result
            if (value.ToUpperInvariant() == RegistrationResult.Failure.ToString().ToUpperInvariant())
            {
                return RegistrationResult.Failure;
            }

            //return success result
            if (value.ToUpperInvariant() == RegistrationResult.Success.ToString().ToUpperInvariant())
            {
                return RegistrationResult.Success;
            }

            //return user exists result
            if (value.ToUpperInvariant() == RegistrationResult.UserExists.ToString().ToUpperInvariant())
            {
                return RegistrationResult.UserExists;
            }

            //default to unknown for not expressly calling out the results.
            return RegistrationResult.Unknown;
        } //END ConvertToRegistrationResult

        /// <summary>
        /// Names are compared whole, so AdminEditor never matches "AdminEditorViewer" and the order
        /// of the checks does not matter. Text such as "Admin" gives Unknown.
        /// </summary>
        public static UserRole ConvertToUserRole(String value)
        {
            //return admin editor enum value
            if (value.ToUpperInvariant() == UserRole.AdminEditor.ToString().ToUpperInvariant())
            {
                return UserRole.AdminEditor;
            }

            //return admin editor viewer enum value
            if (value.ToUpperInvariant() == UserRole.AdminEditorViewer.ToString().ToUpperInvariant())
            {
                return UserRole.AdminEditorViewer;
            }

            //return admin viewer enum value
            if (value.ToUpperInvariant() == UserRole.AdminViewer.ToString().ToUpperInvariant())
            {
                return UserRole.AdminViewer;
            }

            //return system role
            if (value.ToUpperInvariant() == UserRole.System.ToString().ToUpperInvariant())
            {
                return UserRole.System;
            }

            //return user role
            if (value.ToUpperInvariant() == UserRole.User.ToString().ToUpperInvariant())
            {
                return UserRole.User;
            }

            //return unknown enum value if no expressly written cases match
            return UserRole.Unknown;
        }
    }
}
