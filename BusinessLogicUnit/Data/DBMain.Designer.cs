using System;
using System.Data;
using System.Diagnostics;
using System.Xml.Serialization;

namespace BusinessLogicUnit.Data {
    public partial class DBMain : System.Data.DataSet {
        
        public partial class PhoneRow : System.Data.DataRow {

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte[] IsPrimary {
                get {
                    try {
                        return ((byte[])(this[this.tablePhone.IsPrimaryColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'IsPrimary\' in table \'Phone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePhone.IsPrimaryColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PhoneType {
                get {
                    try {
                        return ((string)(this[this.tablePhone.PhoneTypeColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'PhoneType\' in table \'Phone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePhone.PhoneTypeColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte[] IsActive {
                get {
                    try {
                        return ((byte[])(this[this.tablePhone.IsActiveColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'IsActive\' in table \'Phone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePhone.IsActiveColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LastUpdatedBy {
                get {
                    try {
                        return ((string)(this[this.tablePhone.LastUpdatedByColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'LastUpdatedBy\' in table \'Phone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePhone.LastUpdatedByColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime LastUpdateDate {
                get {
                    try {
                        return ((System.DateTime)(this[this.tablePhone.LastUpdateDateColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'LastUpdateDate\' in table \'Phone\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePhone.LastUpdateDateColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUserIDNull() {
                return this.IsNull(this.tablePhone.UserIDColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUserIDNull() {
                this[this.tablePhone.UserIDColumn] = global::System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAreaCodeNull() {
                return this.IsNull(this.tablePhone.AreaCodeColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAreaCodeNull() {
                this[this.tablePhone.AreaCodeColumn] = global::System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNumberNull() {
                return this.IsNull(this.tablePhone.NumberColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNumberNull() {
                this[this.tablePhone.NumberColumn] = global::System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIsPrimaryNull() {
                return this.IsNull(this.tablePhone.IsPrimaryColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIsPrimaryNull() {
                this[this.tablePhone.IsPrimaryColumn] = global::System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPhoneTypeNull() {
                return this.IsNull(this.tablePhone.PhoneTypeColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPhoneTypeNull() {
                this[this.tablePhone.PhoneTypeColumn] = global::System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIsActiveNull() {
                return this.IsNull(this.tablePhone.IsActiveColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIsActiveNull() {
                this[this.tablePhone.IsActiveColumn] = global::System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLastUpdatedByNull() {
                return this.IsNull(this.tablePhone.LastUpdatedByColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLastUpdatedByNull() {
                this[this.tablePhone.LastUpdatedByColumn] = global::System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLastUpdateDateNull() {
                return this.IsNull(this.tablePhone.LastUpdateDateColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLastUpdateDateNull() {
                this[this.tablePhone.LastUpdateDateColumn] = global::System.Convert.DBNull;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class SessionKeyRow : System.Data.DataRow {
            
            private SessionKeyDataTable tableSessionKey;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SessionKeyRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableSessionKey = ((SessionKeyDataTable)(this.Table));
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ID {
                get {
                    return ((int)(this[this.tableSessionKey.IDColumn]));
                }
                set {
                    this[this.tableSessionKey.IDColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int UserID {
                get {
                    try {
                        return ((int)(this[this.tableSessionKey.UserIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'UserID\' in table \'SessionKey\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSessionKey.UserIDColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PrivateKey {
                get {
                    try {
                        return ((string)(this[this.tableSessionKey.PrivateKeyColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'PrivateKey\' in table \'SessionKey\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSessionKey.PrivateKeyColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PublicKey {
                get {
                    try {
                        return ((string)(this[this.tableSessionKey.PublicKeyColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'PublicKey\' in table \'SessionKey\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSessionKey.PublicKeyColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SessionPassword {
                get {
                    try {
                        return ((string)(this[this.tableSessionKey.SessionPasswordColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'SessionPassword\' in table \'SessionKey\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSessionKey.SessionPasswordColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte[] IsOpenSession {
                get {
                    try {
                        return ((byte[])(this[this.tableSessionKey.IsOpenSessionColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'IsOpenSession\' in table \'SessionKey\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSessionKey.IsOpenSessionColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime IssueDate {
                get {
                    try {
                        return ((System.DateTime)(this[this.tableSessionKey.IssueDateColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'IssueDate\' in table \'SessionKey\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSessionKey.IssueDateColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte[] IsActive {
                get {
                    try {
                        return ((byte[])(this[this.tableSessionKey.IsActiveColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'IsActive\' in table \'SessionKey\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSessionKey.IsActiveColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LastUpdatedBy {
                get {
                    try {
                        return ((string)(this[this.tableSessionKey.LastUpdatedByColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'LastUpdatedBy\' in table \'SessionKey\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSessionKey.LastUpdatedByColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime LastUpdateDate {
                get {
                    try {
                        return ((System.DateTime)(this[this.tableSessionKey.LastUpdateDateColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'LastUpdateDate\' in table \'SessionKey\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSessionKey.LastUpdateDateColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUserIDNull() {
                return this.IsNull(this.tableSessionKey.UserIDColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUserIDNull() {
                this[this.tableSessionKey.UserIDColumn] = global::System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPrivateKeyNull() {
                return this.IsNull(this.tableSessionKey.PrivateKeyColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPrivateKeyNull() {
                this[this.tableSessionKey.PrivateKeyColumn] = global::System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPublicKeyNull() {
                return this.IsNull(this.tableSessionKey.PublicKeyColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPublicKeyNull() {
                this[this.tableSessionKey.PublicKeyColumn] = global::System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSessionPasswordNull() {
                return this.IsNull(this.tableSessionKey.SessionPasswordColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSessionPasswordNull() {
                this[this.tableSessionKey.SessionPasswordColumn] = global::System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIsOpenSessionNull() {
                return this.IsNull(this.tableSessionKey.IsOpenSessionColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIsOpenSessionNull() {
                this[this.tableSessionKey.IsOpenSessionColumn] = global::System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIssueDateNull() {
                return this.IsNull(this.tableSessionKey.IssueDateColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIssueDateNull() {
                this[this.tableSessionKey.IssueDateColumn] = global::System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIsActiveNull() {
                return this.IsNull(this.tableSessionKey.IsActiveColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIsActiveNull() {
                this[this.tableSessionKey.IsActiveColumn] = global::System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLastUpdatedByNull() {
                return this.IsNull(this.tableSessionKey.LastUpdatedByColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLastUpdatedByNull() {
                this[this.tableSessionKey.LastUpdatedByColumn] = global::System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLastUpdateDateNull() {
                return this.IsNull(this.tableSessionKey.LastUpdateDateColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLastUpdateDateNull() {
                this[this.tableSessionKey.LastUpdateDateColumn] = global::System.Convert.DBNull;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class UserAddressRow : System.Data.DataRow {
            
            private UserAddressDataTable tableUserAddress;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal UserAddressRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableUserAddress = ((UserAddressDataTable)(this.Table));
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ID {
                get {
                    return ((int)(this[this.tableUserAddress.IDColumn]));
                }
                set {
                    this[this.tableUserAddress.IDColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int UserID {
                get {
                    try {
                        return ((int)(this[this.tableUserAddress.UserIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'UserID\' in table \'UserAddress\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableUserAddress.UserIDColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AddressOne {
                get {
                    try {
                        return ((string)(this[this.tableUserAddress.AddressOneColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'AddressOne\' in table \'UserAddress\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableUserAddress.AddressOneColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AddressTwo {
                get {
                    try {
                        return ((string)(this[this.tableUserAddress.AddressTwoColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'AddressTwo\' in table \'UserAddress\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableUserAddress.AddressTwoColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string City {
                get {
                    try {
                        return ((string)(this[this.tableUserAddress.CityColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'City\' in table \'UserAddress\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableUserAddress.CityColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string State {
                get {
                    try {
                        return ((string)(this[this.tableUserAddress.StateColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'State\' in table \'UserAddress\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableUserAddress.StateColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Zip {
                get {
                    try {
                        return ((string)(this[this.tableUserAddress.ZipColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Zip\' in table \'UserAddress\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableUserAddress.ZipColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte[] IsActive {
                get {
                    try {
                        return ((byte[])(this[this.tableUserAddress.IsActiveColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'IsActive\' in table \'UserAddress\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableUserAddress.IsActiveColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LastUpdatedBy {
                get {
                    try {
                        return ((string)(this[this.tableUserAddress.LastUpdatedByColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'LastUpdatedBy\' in table \'UserAddress\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableUserAddress.LastUpdatedByColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime LastUpdateDate {
                get {
                    try {
                        return ((System.DateTime)(this[this.tableUserAddress.LastUpdateDateColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'LastUpdateDate\' in table \'UserAddress\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableUserAddress.LastUpdateDateColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUserIDNull() {
                return this.IsNull(this.tableUserAddress.UserIDColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUserIDNull() {
                this[this.tableUserAddress.UserIDColumn] = global::System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAddressOneNull() {
                return this.IsNull(this.tableUserAddress.AddressOneColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAddressOneNull() {
                this[this.tableUserAddress.AddressOneColumn] = global::System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAddressTwoNull() {
                return this.IsNull(this.tableUserAddress.AddressTwoColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAddressTwoNull() {
                this[this.tableUserAddress.AddressTwoColumn] = global::System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCityNull() {
                return this.IsNull(this.tableUserAddress.CityColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCityNull() {
                this[this.tableUserAddress.CityColumn] = global::System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsStateNull() {
                return this.IsNull(this.tableUserAddress.StateColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetStateNull() {
                this[this.tableUserAddress.StateColumn] = global::System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsZipNull() {
                return this.IsNull(this.tableUserAddress.ZipColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetZipNull() {
                this[this.tableUserAddress.ZipColumn] = global::System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIsActiveNull() {
                return this.IsNull(this.tableUserAddress.IsActiveColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIsActiveNull() {
                this[this.tableUserAddress.IsActiveColumn] = global::System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLastUpdatedByNull() {
                return this.IsNull(this.tableUserAddress.LastUpdatedByColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLastUpdatedByNull() {
                this[this.tableUserAddress.LastUpdatedByColumn] = global::System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLastUpdateDateNull() {
                return this.IsNull(this.tableUserAddress.LastUpdateDateColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLastUpdateDateNull() {
                this[this.tableUserAddress.LastUpdateDateColumn] = global::System.Convert.DBNull;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class UserRow : System.Data.DataRow {
            
            private UserDataTable tableUser;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal UserRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableUser = ((UserDataTable)(this.Table));
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ID {
                get {
                    return ((int)(this[this.tableUser.IDColumn]));
                }
                set {
                    this[this.tableUser.IDColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FirstName {
                get {
                    try {
                        return ((string)(this[this.tableUser.FirstNameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'FirstName\' in table \'User\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableUser.FirstNameColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LastName {
                get {
                    try {
                        return ((string)(this[this.tableUser.LastNameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'LastName\' in table \'User\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableUser.LastNameColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string UserName {
                get {
                    try {
                        return ((string)(this[this.tableUser.UserNameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'UserName\' in table \'User\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableUser.UserNameColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string UserType {
                get {
                    try {
                        return ((string)(this[this.tableUser.UserTypeColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'UserType\' in table \'User\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableUser.UserTypeColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime RegistrationDate {
                get {
                    try {
                        return ((System.DateTime)(this[this.tableUser.RegistrationDateColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'RegistrationDate\' in table \'User\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableUser.RegistrationDateColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte[] IsActive {
                get {
                    try {
                        return ((byte[])(this[this.tableUser.IsActiveColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'IsActive\' in table \'User\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableUser.IsActiveColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime LastUpdatedDate {
                get {
                    try {
                        return ((System.DateTime)(this[this.tableUser.LastUpdatedDateColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'LastUpdatedDate\' in table \'User\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableUser.LastUpdatedDateColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LastUpdatedBy {
                get {
                    try {
                        return ((string)(this[this.tableUser.LastUpdatedByColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'LastUpdatedBy\' in table \'User\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableUser.LastUpdatedByColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFirstNameNull() {
                return this.IsNull(this.tableUser.FirstNameColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFirstNameNull() {
                this[this.tableUser.FirstNameColumn] = global::System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLastNameNull() {
                return this.IsNull(this.tableUser.LastNameColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLastNameNull() {
                this[this.tableUser.LastNameColumn] = global::System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUserNameNull() {
                return this.IsNull(this.tableUser.UserNameColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUserNameNull() {
                this[this.tableUser.UserNameColumn] = global::System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUserTypeNull() {
                return this.IsNull(this.tableUser.UserTypeColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUserTypeNull() {
                this[this.tableUser.UserTypeColumn] = global::System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRegistrationDateNull() {
                return this.IsNull(this.tableUser.RegistrationDateColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRegistrationDateNull() {
                this[this.tableUser.RegistrationDateColumn] = global::System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIsActiveNull() {
                return this.IsNull(this.tableUser.IsActiveColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIsActiveNull() {
                this[this.tableUser.IsActiveColumn] = global::System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLastUpdatedDateNull() {
                return this.IsNull(this.tableUser.LastUpdatedDateColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLastUpdatedDateNull() {
                this[this.tableUser.LastUpdatedDateColumn] = global::System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLastUpdatedByNull() {
                return this.IsNull(this.tableUser.LastUpdatedByColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLastUpdatedByNull() {
                this[this.tableUser.LastUpdatedByColumn] = global::System.Convert.DBNull;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class AuthenticationRow : System.Data.DataRow {
            
            private AuthenticationDataTable tableAuthentication;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal AuthenticationRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableAuthentication = ((AuthenticationDataTable)(this.Table));
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ID {
                get {
                    return ((int)(this[this.tableAuthentication.IDColumn]));
                }
                set {
                    this[this.tableAuthentication.IDColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int UserID {
                get {
                    try {
                        return ((int)(this[this.tableAuthentication.UserIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'UserID\' in table \'Authentication\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAuthentication.UserIDColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string UserName {
                get {
                    try {
                        return ((string)(this[this.tableAuthentication.UserNameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'UserName\' in table \'Authentication\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAuthentication.UserNameColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Password {
                get {
                    try {
                        return ((string)(this[this.tableAuthentication.PasswordColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Password\' in table \'Authentication\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAuthentication.PasswordColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GoldenQuestionOne {
                get {
                    try {
                        return ((string)(this[this.tableAuthentication.GoldenQuestionOneColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'GoldenQuestionOne\' in table \'Authentication\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAuthentication.GoldenQuestionOneColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
