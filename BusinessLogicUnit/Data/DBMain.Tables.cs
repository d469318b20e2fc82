/*
 * Defines the DBMain DataSet's five in-memory tables and the table adapters that read and insert
 * their rows through SQL Server. Each table class passes alternating column name and type pairs to
 * DBMainDataTable, which adds them in order, and overrides NewRowFromBuilder so that rows made for
 * it are its typed row class. The DataSet constructor registers one instance of each table, and
 * the typed properties find them again by the same name strings, so the names in both places must
 * match. All adapters share one base: a lazily made connection, a lazily made SqlDataAdapter whose
 * SelectCommand must be set before Fill, and an Insert that builds a parameterized INSERT from a
 * fixed column list and opens and closes the connection around it. TableAdapterManager only holds
 * one adapter per table.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using BusinessLogicUnit.Properties;

// The parts of the DBMain typed DataSet that the DataSet designer generates beside the rows of
// DBMain.Designer.cs: the tables, the other half of PhoneRow and the table adapters, with the
// members that the rows and DataManager use.
namespace BusinessLogicUnit.Data {
    public partial class DBMain {

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public DBMain() {
            this.DataSetName = "DBMain";
            // Each table is added under the name its constructor passes to DBMainDataTable; the
            // properties below look up those names, and DataTableCollection's string indexer gives
            // null for a name it lacks, so a renamed table makes its property return null instead
            // of throwing.
            base.Tables.Add(new PhoneDataTable());
            base.Tables.Add(new SessionKeyDataTable());
            base.Tables.Add(new UserAddressDataTable());
            base.Tables.Add(new UserDataTable());
            base.Tables.Add(new AuthenticationDataTable());
        }

        public PhoneDataTable Phone {
            get { return ((PhoneDataTable)(base.Tables["Phone"])); }
        }

        public SessionKeyDataTable SessionKey {
            get { return ((SessionKeyDataTable)(base.Tables["SessionKey"])); }
        }

        public UserAddressDataTable UserAddress {
            get { return ((UserAddressDataTable)(base.Tables["UserAddress"])); }
        }

        public UserDataTable User {
            get { return ((UserDataTable)(base.Tables["User"])); }
        }

        public AuthenticationDataTable Authentication {
            get { return ((AuthenticationDataTable)(base.Tables["Authentication"])); }
        }

        /// <summary>
        /// A table of the DataSet with its columns, given as name and type pairs.
        /// </summary>
        public abstract class DBMainDataTable : System.Data.DataTable {

            /// <summary>
            /// columns must alternate a string name and a Type: for ("ID", typeof(int), "Name",
            /// typeof(string)) the loop runs at i = 0 and i = 2 and adds ID then Name. A wrong
            /// element type throws InvalidCastException at the cast, an odd count throws
            /// IndexOutOfRangeException when i + 1 passes the end, and a repeated name throws
            /// DuplicateNameException from Columns.Add. The order given becomes the column order,
            /// and so the order of ItemArray.
            /// </summary>
            protected DBMainDataTable(string tableName, params object[] columns) : base(tableName) {
                for (int i = 0; (i < columns.Length); i = (i + 2)) {
                    base.Columns.Add(((string)(columns[i])), ((Type)(columns[(i + 1)])));
                }
            }
        }

        public partial class PhoneDataTable : DBMainDataTable {

            /// <summary>
            /// IsPrimary and IsActive are byte[] columns, not bool, so code reading them gets raw
            /// bytes. Phone has no ID column, unlike the other tables here.
            /// </summary>
            public PhoneDataTable() : base("Phone", "UserID", typeof(int), "AreaCode", typeof(int),
                    "Number", typeof(string), "IsPrimary", typeof(byte[]), "PhoneType", typeof(string),
                    "IsActive", typeof(byte[]), "LastUpdatedBy", typeof(string), "LastUpdateDate", typeof(DateTime)) {
            }

            /// <summary>
            /// Each column property looks its column up by name on every access and gives null if
            /// that name is not among the columns added by the constructor.
            /// </summary>
            public DataColumn UserIDColumn { get { return base.Columns["UserID"]; } }
            public DataColumn AreaCodeColumn { get { return base.Columns["AreaCode"]; } }
            public DataColumn NumberColumn { get { return base.Columns["Number"]; } }
            public DataColumn IsPrimaryColumn { get { return base.Columns["IsPrimary"]; } }
            public DataColumn PhoneTypeColumn { get { return base.Columns["PhoneType"]; } }
            public DataColumn IsActiveColumn { get { return base.Columns["IsActive"]; } }
            public DataColumn LastUpdatedByColumn { get { return base.Columns["LastUpdatedBy"]; } }
            public DataColumn LastUpdateDateColumn { get { return base.Columns["LastUpdateDate"]; } }

            /// <summary>
            /// DataTable calls this whenever it makes a row, through NewRow or while loading data,
            /// so every row of this table is a PhoneRow; the builder it passes belongs to this
            /// table, which the PhoneRow constructor's cast relies on.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new PhoneRow(builder);
            }
        }

        public partial class SessionKeyDataTable : DBMainDataTable {

            /// <summary>
            /// The columns other than ID are the ones SessionKeyTableAdapter.Insert sends, in the
            /// same order; ID is never sent by that Insert.
            /// </summary>
            public SessionKeyDataTable() : base("SessionKey", "ID", typeof(int), "UserID", typeof(int),
                    "PrivateKey", typeof(string), "PublicKey", typeof(string), "SessionPassword", typeof(string),
                    "IsOpenSession", typeof(byte[]), "IssueDate", typeof(DateTime), "IsActive", typeof(byte[]),
                    "LastUpdatedBy", typeof(string), "LastUpdateDate", typeof(DateTime)) {
            }

            public DataColumn IDColumn { get { return base.Columns["ID"]; } }
            public DataColumn UserIDColumn { get { return base.Columns["UserID"]; } }
            public DataColumn PrivateKeyColumn { get { return base.Columns["PrivateKey"]; } }
            public DataColumn PublicKeyColumn { get { return base.Columns["PublicKey"]; } }
            public DataColumn SessionPasswordColumn { get { return base.Columns["SessionPassword"]; } }
            public DataColumn IsOpenSessionColumn { get { return base.Columns["IsOpenSession"]; } }
            public DataColumn IssueDateColumn { get { return base.Columns["IssueDate"]; } }
            public DataColumn IsActiveColumn { get { return base.Columns["IsActive"]; } }
            public DataColumn LastUpdatedByColumn { get { return base.Columns["LastUpdatedBy"]; } }
            public DataColumn LastUpdateDateColumn { get { return base.Columns["LastUpdateDate"]; } }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new SessionKeyRow(builder);
            }
        }

        public partial class UserAddressDataTable : DBMainDataTable {

            public UserAddressDataTable() : base("UserAddress", "ID", typeof(int), "UserID", typeof(int),
                    "AddressOne", typeof(string), "AddressTwo", typeof(string), "City", typeof(string),
                    "State", typeof(string), "Zip", typeof(string), "IsActive", typeof(byte[]),
                    "LastUpdatedBy", typeof(string), "LastUpdateDate", typeof(DateTime)) {
            }

            public DataColumn IDColumn { get { return base.Columns["ID"]; } }
            public DataColumn UserIDColumn { get { return base.Columns["UserID"]; } }
            public DataColumn AddressOneColumn { get { return base.Columns["AddressOne"]; } }
            public DataColumn AddressTwoColumn { get { return base.Columns["AddressTwo"]; } }
            public DataColumn CityColumn { get { return base.Columns["City"]; } }
            public DataColumn StateColumn { get { return base.Columns["State"]; } }
            public DataColumn ZipColumn { get { return base.Columns["Zip"]; } }
            public DataColumn IsActiveColumn { get { return base.Columns["IsActive"]; } }
            public DataColumn LastUpdatedByColumn { get { return base.Columns["LastUpdatedBy"]; } }
            public DataColumn LastUpdateDateColumn { get { return base.Columns["LastUpdateDate"]; } }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new UserAddressRow(builder);
            }
        }

        public partial class UserDataTable : DBMainDataTable {

            /// <summary>
            /// The audit columns here are LastUpdatedDate then LastUpdatedBy, a different name and
            /// order from the LastUpdatedBy and LastUpdateDate of the other tables, so code
            /// reaching them by name must use these spellings.
            /// </summary>
            public UserDataTable() : base("User", "ID", typeof(int), "FirstName", typeof(string),
                    "LastName", typeof(string), "UserName", typeof(string), "UserType", typeof(string),
                    "RegistrationDate", typeof(DateTime), "IsActive", typeof(byte[]),
                    "LastUpdatedDate", typeof(DateTime), "LastUpdatedBy", typeof(string)) {
            }

            public DataColumn IDColumn { get { return base.Columns["ID"]; } }
            public DataColumn FirstNameColumn { get { return base.Columns["FirstName"]; } }
            public DataColumn LastNameColumn { get { return base.Columns["LastName"]; } }
            public DataColumn UserNameColumn { get { return base.Columns["UserName"]; } }
            public DataColumn UserTypeColumn { get { return base.Columns["UserType"]; } }
            public DataColumn RegistrationDateColumn { get { return base.Columns["RegistrationDate"]; } }
            public DataColumn IsActiveColumn { get { return base.Columns["IsActive"]; } }
            public DataColumn LastUpdatedDateColumn { get { return base.Columns["LastUpdatedDate"]; } }
            public DataColumn LastUpdatedByColumn { get { return base.Columns["LastUpdatedBy"]; } }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new UserRow(builder);
            }
        }

        public partial class AuthenticationDataTable : DBMainDataTable {

            /// <summary>
            /// Only five of the eight columns get a property below; the answers and the second
            /// question are reached by name through Columns.
            /// </summary>
            public AuthenticationDataTable() : base("Authentication", "ID", typeof(int), "UserID", typeof(int),
                    "UserName", typeof(string), "Password", typeof(string), "GoldenQuestionOne", typeof(string),
                    "GoldenQuestionOneAnswer", typeof(string), "GoldenQuestionTwo", typeof(string),
                    "GoldenQuestionTwoAnswer", typeof(string)) {
            }

            public DataColumn IDColumn { get { return base.Columns["ID"]; } }
            public DataColumn UserIDColumn { get { return base.Columns["UserID"]; } }
            public DataColumn UserNameColumn { get { return base.Columns["UserName"]; } }
            public DataColumn PasswordColumn { get { return base.Columns["Password"]; } }
            public DataColumn GoldenQuestionOneColumn { get { return base.Columns["GoldenQuestionOne"]; } }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new AuthenticationRow(builder);
            }
        }

        public partial class PhoneRow {

            /// <summary>
            /// The row's table cast once to its typed class, giving PhoneRow members typed access
            /// to the column properties without casting on each use.
            /// </summary>
            private PhoneDataTable tablePhone;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PhoneRow(global::System.Data.DataRowBuilder rb) :
                    base(rb) {
                // The cast throws InvalidCastException unless the builder belongs to a
                // PhoneDataTable, which is what PhoneDataTable.NewRowFromBuilder supplies.
                this.tablePhone = ((PhoneDataTable)(this.Table));
            }
        }
    }
}

namespace BusinessLogicUnit.Data.DBMainTableAdapters {

    /// <summary>
    /// A table adapter: its connection, made from the production connection string when none is
    /// set, and its data adapter.
    /// </summary>
    public abstract class DBMainTableAdapter : Component {

        private SqlDataAdapter _adapter;

        private SqlConnection _connection;

        /// <summary>
        /// Read first, it is made from Resources.ConnectionStringProduction and kept for every
        /// later command of this adapter; setting it replaces that connection, and setting null
        /// makes the next read build a new one from the same string.
        /// </summary>
        public SqlConnection Connection {
            get {
                if ((this._connection == null)) {
                    this._connection = new SqlConnection(Resources.ConnectionStringProduction);
                }
                return this._connection;
            }
            set {
                this._connection = value;
            }
        }

        /// <summary>
        /// Made on first read with no commands at all, so SelectCommand stays null until a caller
        /// assigns it.
        /// </summary>
        public SqlDataAdapter Adapter {
            get {
                if ((this._adapter == null)) {
                    this._adapter = new SqlDataAdapter();
                }
                return this._adapter;
            }
        }

        /// <summary>
        /// Clears the table and fills it with the adapter's select command, run on this adapter's
        /// connection where the command has none.
        /// </summary>
        public virtual int Fill(DataTable dataTable) {
            // With SelectCommand still null this line throws NullReferenceException, so it must be
            // set before Fill. A command that already has a connection keeps it; this adapter's
            // Connection is only the default.
            if ((this.Adapter.SelectCommand.Connection == null)) {
                this.Adapter.SelectCommand.Connection = this.Connection;
            }
            // Clearing first makes Fill replace the table's rows instead of merging new rows into
            // them; the result is the row count that SqlDataAdapter.Fill reports for this load.
            dataTable.Clear();
            return this.Adapter.Fill(dataTable);
        }

        protected int Insert(string table, string[] columns, params object[] values) {
            SqlCommand command = new SqlCommand("INSERT INTO [" + table + "] ([" + string.Join("], [", columns) +
                "]) VALUES (@" + string.Join(", @", columns) + ")", this.Connection);
            for (int i = 0; (i < columns.Length); i = (i + 1)) {
                // AddWithValue picks the SQL type from the value's .NET type; null becomes DBNull
                // because a parameter whose Value is null counts as not supplied and makes the
                // command fail.
                command.Parameters.AddWithValue("@" + columns[i], values[i] ?? DBNull.Value);
            }
            // The state is read before opening so that the finally block closes only a connection
            // this call opened; one the caller left open stays open, letting several inserts share
            // it.
            ConnectionState previousConnectionState = command.Connection.State;
            if (((command.Connection.State & ConnectionState.Open) != ConnectionState.Open)) {
                command.Connection.Open();
            }
            try {
                // Returns the number of rows ExecuteNonQuery reports as affected; an SqlException
                // from the server passes to the caller after the finally block runs.
                return command.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == ConnectionState.Closed)) {
                    command.Connection.Close();
                }
            }
        }
    }

    public partial class CompanyAccountTableAdapter : DBMainTableAdapter {
    }

    public partial class CompanyAddressTableAdapter : DBMainTableAdapter {
    }

    public partial class CompanyTableAdapter : DBMainTableAdapter {
    }

    public partial class DriveTableAdapter : DBMainTableAdapter {
    }

    public partial class FileSystemTableAdapter : DBMainTableAdapter {
    }

    public partial class MachineTableAdapter : DBMainTableAdapter {
    }

    public partial class PhoneTableAdapter : DBMainTableAdapter {
    }

    public partial class UserTableAdapter : DBMainTableAdapter {

        /// <summary>
        /// The brackets that Insert puts around every name matter here, since USER is a reserved
        /// word in SQL Server. ID is not in the column list, so it is not sent.
        /// </summary>
        public virtual int Insert(string FirstName, string LastName, string UserName, string UserType,
                    DateTime RegistrationDate, byte[] IsActive, DateTime LastUpdatedDate, string LastUpdatedBy) {
            return this.Insert("User", new string[] { "FirstName", "LastName", "UserName", "UserType", "RegistrationDate",
                "IsActive", "LastUpdatedDate", "LastUpdatedBy" }, FirstName, LastName, UserName, UserType,
                RegistrationDate, IsActive, LastUpdatedDate, LastUpdatedBy);
        }
    }

    public partial class EmailTableAdapter : DBMainTableAdapter {

        public virtual int Insert(int UserID, string Address, byte[] IsActive, byte[] IsPrimary, string LastUpdatedBy,
                    DateTime LastUpdateDate) {
            // The column list and the values after it are two separate lists matched by position;
            // a column added to one must be added at the same place in the other.
            return this.Insert("Email", new string[] { "UserID", "Address", "IsActive", "IsPrimary", "LastUpdatedBy",
                "LastUpdateDate" }, UserID, Address, IsActive, IsPrimary, LastUpdatedBy, LastUpdateDate);
        }
    }

    public partial class UserAddressTableAdapter : DBMainTableAdapter {

        public virtual int Insert(int UserID, string AddressOne, string AddressTwo, string City, string State, string Zip,
                    byte[] IsActive, string LastUpdatedBy, DateTime LastUpdateDate) {
            return this.Insert("UserAddress", new string[] { "UserID", "AddressOne", "AddressTwo", "City", "State", "Zip",
                "IsActive", "LastUpdatedBy", "LastUpdateDate" }, UserID, AddressOne, AddressTwo, City, State, Zip,
                IsActive, LastUpdatedBy, LastUpdateDate);
        }
    }

    public partial class AuthenticationTableAdapter : DBMainTableAdapter {

        public virtual int Insert(int UserID, string UserName, string Password, string GoldenQuestionOne,
                    string GoldenQuestionOneAnswer, string GoldenQuestionTwo, string GoldenQuestionTwoAnswer) {
            // Values go in exactly as given, the password and answers included; nothing here
            // transforms them.
            return this.Insert("Authentication", new string[] { "UserID", "UserName", "Password", "GoldenQuestionOne",
                "GoldenQuestionOneAnswer", "GoldenQuestionTwo", "GoldenQuestionTwoAnswer" }, UserID, UserName, Password,
                GoldenQuestionOne, GoldenQuestionOneAnswer, GoldenQuestionTwo, GoldenQuestionTwoAnswer);
        }
    }

    public partial class SessionKeyTableAdapter : DBMainTableAdapter {

        public virtual int Insert(int UserID, string PrivateKey, string PublicKey, string SessionPassword,
                    byte[] IsOpenSession, DateTime IssueDate, byte[] IsActive, string LastUpdatedBy, DateTime LastUpdateDate) {
            return this.Insert("SessionKey", new string[] { "UserID", "PrivateKey", "PublicKey", "SessionPassword",
                "IsOpenSession", "IssueDate", "IsActive", "LastUpdatedBy", "LastUpdateDate" }, UserID, PrivateKey,
                PublicKey, SessionPassword, IsOpenSession, IssueDate, IsActive, LastUpdatedBy, LastUpdateDate);
        }
    }

    /// <summary>
    /// The table adapters of DBMain, one a table.
    /// </summary>
    public partial class TableAdapterManager : Component {

        /// <summary>
        /// These auto-properties start null and nothing here creates the adapters, so each must be
        /// assigned before it is used.
        /// </summary>
        public CompanyAccountTableAdapter CompanyAccountTableAdapter { get; set; }

        public UserAddressTableAdapter UserAddressTableAdapter { get; set; }

        public CompanyAddressTableAdapter CompanyAddressTableAdapter { get; set; }

        public CompanyTableAdapter CompanyTableAdapter { get; set; }

        public DriveTableAdapter DriveTableAdapter { get; set; }

        public EmailTableAdapter EmailTableAdapter { get; set; }

        public FileSystemTableAdapter FileSystemTableAdapter { get; set; }

        public MachineTableAdapter MachineTableAdapter { get; set; }

        public PhoneTableAdapter PhoneTableAdapter { get; set; }

        public SessionKeyTableAdapter SessionKeyTableAdapter { get; set; }

        public UserTableAdapter UserTableAdapter { get; set; }

        public AuthenticationTableAdapter AuthenticationTableAdapter { get; set; }
    }
}
