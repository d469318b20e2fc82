/*
 * Gives the business layer its SQL Server data access through one typed DBMain dataset and a
 * TableAdapterManager whose adapters each get their own connection built from the production
 * connection string. Most query methods take SQL text kept in Resources and append a WHERE clause.
 * They install it as the adapter's Select, Update or Delete command, then either fill a table of
 * the shared dataset and map the matching row to an entity, or execute the command directly.
 * Registration chains these calls: GetUserAuthentication checks for an existing account, the User
 * insert is followed by GetUser to learn the new ID, and the dependent rows are written with that
 * ID. The session key methods keep one key row per user by deleting before inserting.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using BusinessLogicUnit.Entities.Administration;
using BusinessLogicUnit.Properties;
using System.Data.SqlClient;

namespace BusinessLogicUnit.Data
{
    /// <summary>
    /// Every method reuses the same dataset tables and overwrites commands on the same shared
    /// adapters, so each call changes state that the next call sees.
    /// </summary>
    public class DataManager
    {
        /// <summary>
        /// Each adapter must be assigned to the manager before its Connection can be set. Every
        /// adapter gets a separate SqlConnection object, and none of them is opened here; the
        /// methods below open and close them around each command.
        /// </summary>
        public DataManager()
        {
            this.DriveManagerDataset = new DBMain();

            this.AdapterManager = new BusinessLogicUnit.Data.DBMainTableAdapters.TableAdapterManager();
            this.AdapterManager.CompanyAccountTableAdapter = new BusinessLogicUnit.Data.DBMainTableAdapters.CompanyAccountTableAdapter();
            this.AdapterManager.CompanyAccountTableAdapter.Connection = 
                new SqlConnection(Resources.ConnectionStringProduction);
            this.AdapterManager.UserAddressTableAdapter = new DBMainTableAdapters.UserAddressTableAdapter();
            this.AdapterManager.UserAddressTableAdapter.Connection =
                new SqlConnection(Resources.ConnectionStringProduction);
            this.AdapterManager.CompanyAddressTableAdapter = new DBMainTableAdapters.CompanyAddressTableAdapter();
            this.AdapterManager.CompanyAddressTableAdapter.Connection =
                new SqlConnection(Resources.ConnectionStringProduction);
            this.AdapterManager.CompanyTableAdapter = new DBMainTableAdapters.CompanyTableAdapter();
            this.AdapterManager.CompanyTableAdapter.Connection =
                new SqlConnection(Resources.ConnectionStringProduction);
            this.AdapterManager.DriveTableAdapter = new DBMainTableAdapters.DriveTableAdapter();
            this.AdapterManager.DriveTableAdapter.Connection =
                new SqlConnection(Resources.ConnectionStringProduction);
            this.AdapterManager.EmailTableAdapter = new DBMainTableAdapters.EmailTableAdapter();
            this.AdapterManager.EmailTableAdapter.Connection =
                new SqlConnection(Resources.ConnectionStringProduction);
            this.AdapterManager.FileSystemTableAdapter = new DBMainTableAdapters.FileSystemTableAdapter();
            this.AdapterManager.FileSystemTableAdapter.Connection =
                new SqlConnection(Resources.ConnectionStringProduction);
            this.AdapterManager.MachineTableAdapter = new DBMainTableAdapters.MachineTableAdapter();
            this.AdapterManager.MachineTableAdapter.Connection =
                new SqlConnection(Resources.ConnectionStringProduction);
            this.AdapterManager.PhoneTableAdapter = new DBMainTableAdapters.PhoneTableAdapter();
            this.AdapterManager.PhoneTableAdapter.Connection =
                new SqlConnection(Resources.ConnectionStringProduction);
            this.AdapterManager.SessionKeyTableAdapter = new DBMainTableAdapters.SessionKeyTableAdapter();
            this.AdapterManager.SessionKeyTableAdapter.Connection =
                new SqlConnection(Resources.ConnectionStringProduction);
            this.AdapterManager.UserTableAdapter = new DBMainTableAdapters.UserTableAdapter();
            this.AdapterManager.UserTableAdapter.Connection =
                new SqlConnection(Resources.ConnectionStringProduction);
            this.AdapterManager.AuthenticationTableAdapter = new DBMainTableAdapters.AuthenticationTableAdapter();
            this.AdapterManager.AuthenticationTableAdapter.Connection =
                new SqlConnection(Resources.ConnectionStringProduction);

            return;
        }

        /// <summary>
        /// Target of every Fill in this class. Its tables live as long as the manager and are not
        /// recreated per query, so rows from earlier fills can still be present.
        /// </summary>
        public DBMain DriveManagerDataset { set; get; }
        public BusinessLogicUnit.Data.DBMainTableAdapters.TableAdapterManager AdapterManager { set; get; }

        /// <summary>
        /// Set by GetUserPassword once it has created UserData and a new UserTableAdapter, so that
        /// setup runs only on its first call.
        /// </summary>
        public bool UserDataInitialized { set; get; }
        public DBMain.UserDataTable UserData { set; get; }
        public DBMainTableAdapters.UserTableAdapter UserDataAdapter { set; get; }

        #region SessionKey Methods

        /// <summary>
        /// Reads the SessionPassword column for a user from the SessionKey table, returning the
        /// empty string when the fill yields no rows.
        /// </summary>
        public string GetSymetricPassword(User user)
        {
            string sqlCommand = Resources.SessionKeySelectDataQuery;
            // The ID is appended as literal digits, so Resources.SessionKeySelectDataQuery must
            // end at a point where a WHERE clause can follow.
            string whereClause = " WHERE UserID = " + user.ID.ToString();
            sqlCommand += whereClause;

            string symetricPassword = string.Empty;

            SqlCommand command = new SqlCommand(sqlCommand);
            this.AdapterManager.SessionKeyTableAdapter.Adapter.SelectCommand = command;
            this.AdapterManager.SessionKeyTableAdapter.Fill(this.DriveManagerDataset.SessionKey);

            if (this.DriveManagerDataset.SessionKey.Rows.Count > 0)
            {
                // Only the first row is read; any further rows for the user are ignored.
                symetricPassword = this.DriveManagerDataset.SessionKey.Rows[0]["SessionPassword"].ToString();
            }

            return symetricPassword;
        }

        /// <summary>
        /// Writes random_Password as the user's SessionPassword through the SessionKey adapter's
        /// own connection, leaving the command installed as that adapter's UpdateCommand
        /// afterwards.
        /// </summary>
        public void SymetricPasswordUpdate(User user, string random_Password)
        {
            string sqlCommand = Resources.SessionKeyRandomPasswordUpdate;
            // The "@UserID" token in the resource text is replaced textually by the ID digits, for
            // example 42. Only @SessionPassword stays a real parameter.
            sqlCommand = sqlCommand.Replace("@UserID", user.ID.ToString());

            SqlCommand command = new SqlCommand(sqlCommand, this.AdapterManager.SessionKeyTableAdapter.Connection);
            // A null password is sent as DBNull.Value, so the column is set to NULL rather than
            // the call failing.
            command.Parameters.AddWithValue("@SessionPassword", (object)random_Password ?? DBNull.Value);
            SqlDataAdapter sqlAdapter = this.AdapterManager.SessionKeyTableAdapter.Adapter;
            sqlAdapter.UpdateCommand = command;
            try
            {
                // ExecuteNonQuery needs an open connection, unlike Fill, so it is opened
                // explicitly and closed right after.
                sqlAdapter.UpdateCommand.Connection.Open();
                sqlAdapter.UpdateCommand.ExecuteNonQuery();
                sqlAdapter.UpdateCommand.Connection.Close();
            }
            catch (Exception)
            {
                // The connection is closed before the exception is rethrown unchanged, so the
                // adapter's connection is never left open.
                sqlAdapter.UpdateCommand.Connection.Close();
                throw;
            }

            return;
        }

        /// <summary>
        /// Returns the private and public key of the user's open session, or a KeyPair left as its
        /// constructor made it when no row matches.
        /// </summary>
        public KeyPair GetExistingSessionKeys(User user)
        {
            KeyPair sessionKeys = new KeyPair();

            string whereClause = " WHERE UserID = " + user.ID + 
                " AND IsOpenSession = @IsOpenSession";
            string sqlCommand = Resources.SessionKeySelectDataQuery + whereClause;

            SqlCommand command = new SqlCommand(sqlCommand, this.AdapterManager.SessionKeyTableAdapter.Connection);
            // The open-session flag is compared using whatever Helper.ConvertBoolTo returns for
            // true, the same representation InsertSessionKey writes.
            command.Parameters.AddWithValue("@IsOpenSession", Helper.ConvertBoolTo(true));
            SqlDataAdapter adapter = this.AdapterManager.SessionKeyTableAdapter.Adapter;

            adapter.SelectCommand = command;
            // SqlDataAdapter.Fill opens a closed connection itself and closes it again, so no
            // explicit Open is needed here.
            adapter.Fill(this.DriveManagerDataset.SessionKey);

            foreach (DataRow row in this.DriveManagerDataset.SessionKey.Rows)
            {
                if (row["UserID"] != null)
                {
                    // The UserID check is repeated in code because the shared SessionKey table may
                    // also hold rows loaded by earlier calls for other users. Comparison is on the
                    // string forms, so 42 matches "42".
                    if (row["UserID"].ToString() == user.ID.ToString())
                    {
                        sessionKeys.PrivateKey = row["PrivateKey"].ToString();
                        sessionKeys.PublicKey = row["PublicKey"].ToString();

                        return sessionKeys;
                    }
                }
            }

            return sessionKeys;
        }

        /// <summary>
        /// Replaces any existing key row for the user with a new one, so each user ends up with a
        /// single row.
        /// </summary>
        public void InsertSessionKey(User user, string public_Key, string private_Key)
        {
            // Must run before the insert. A user ID of -1 skips the delete without an error, and
            // the insert still runs.
            this.DeleteSessionKey(user.ID);

            // Prepare Insert Query
            this.AdapterManager.SessionKeyTableAdapter.Insert(
                user.ID,
                private_Key,
                public_Key,
                string.Empty,
                Helper.ConvertBoolTo(true),
                DateTime.Now,
                Helper.ConvertBoolTo(true),
                Environment.UserName,
                DateTime.Now);

            return;
        }

        /// <summary>
        /// Removes all SessionKey rows for the user, opening a new connection for just this
        /// command.
        /// </summary>
        public void DeleteSessionKey(int user_ID)
        {
            string whereClause = " WHERE UserID = " + user_ID;

            // -1 is the ID of an object not yet stored (Machine's default constructors use it
            // too), so no SQL is run for it.
            if (user_ID == -1)
                return;

            string sqlCommand = Resources.DeleteSessionKeyDataQuery + whereClause;

            // A new connection is used rather than the adapter's shared one, and the command is
            // still installed as the adapter's DeleteCommand.
            SqlCommand command = new SqlCommand(sqlCommand, 
                new SqlConnection(Resources.ConnectionStringProduction));

            this.AdapterManager.SessionKeyTableAdapter.Adapter.DeleteCommand = command;

            try
            {
                this.AdapterManager.SessionKeyTableAdapter.Adapter.DeleteCommand.Connection.Open();
                this.AdapterManager.SessionKeyTableAdapter.Adapter.DeleteCommand.ExecuteNonQuery();
                this.AdapterManager.SessionKeyTableAdapter.Adapter.DeleteCommand.Connection.Close();
            }
            catch (Exception)
            {
                this.AdapterManager.SessionKeyTableAdapter.Adapter.DeleteCommand.Connection.Close();
                throw;
            }

            return;
        }

        #endregion

        /// <summary>
        /// Returns the PrivateKey of the user's first active SessionKey row, or the empty string
        /// when the fill yields none.
        /// </summary>
        public string GetPrivateKey(int user_ID)
        {
            string privateKey = string.Empty;

            string whereClause = " WHERE IsActive = @IsActive " +
                 "AND UserID = " + user_ID;
            string sqlCommand = Resources.SessionKeySelectDataQuery + whereClause;

            SqlCommand command = new SqlCommand(sqlCommand);
            command.Parameters.AddWithValue("@IsActive", Helper.ConvertBoolTo(true));
            this.AdapterManager.SessionKeyTableAdapter.Adapter.SelectCommand = command;
            this.AdapterManager.SessionKeyTableAdapter.Fill(this.DriveManagerDataset.SessionKey);

            if (this.DriveManagerDataset.SessionKey.Rows.Count > 0)
            {
                privateKey = this.DriveManagerDataset.SessionKey.Rows[0]["PrivateKey"].ToString();
            }

            return privateKey;
        }

        /// <summary>
        /// Creates a User row, then email, address and authentication rows keyed by the new user's
        /// ID. It returns a RegistrationResult name as a string: "UserExists", "Success" or
        /// "Failure".
        /// </summary>
        public string RegisterUser(string first_Name, string last_Name,
            string address_One, string address_Two, string city, string state, string zipcode,
            string email, string email_Confirm,
            string password, string password_Confirm, 
            string golden_Question_One, string golden_Question_One_Answer,
            string golden_Question_Two, string golden_Question_Two_Answer)
        {
            #region First check for existing user

            // The email doubles as the user name, so an existing authentication row for it means
            // the account is already registered. A database error here is rethrown, because
            // GetUserAuthentication rethrows.
            Authentication existingAuthenticationUser = GetUserAuthentication(email);
            if (existingAuthenticationUser != null)
                return Enumerations.RegistrationResult.UserExists.ToString();

            #endregion

            #region Register New User

            // Register New User

            #region First Add User

            this.AdapterManager.UserTableAdapter.Insert(first_Name, last_Name, 
                    email, //email is also username
                    Enumerations.UserRole.User.ToString(), //Default Type for all user inserts
                    DateTime.Now, Helper.ConvertBoolTo(true),
                    //prepare common system columns
                    DateTime.Now,
                    Environment.UserName);

            #endregion

            #region Second Get New IdentityID for User

            // The insert does not return the identity value, so the row is read back by user name
            // to get its ID.
            User newUser = this.GetUser(email);

            #endregion

            // GetUser returns null on a missing row or a swallowed error, leading to "Failure"
            // even though the User row was already inserted. The password and both golden answers
            // are hashed with address_One as the second argument of Encryption.GetHashedValue.
            if (newUser != null)
            {
                // Add Email 
                this.AdapterManager.EmailTableAdapter.Insert(newUser.ID, email, Helper.ConvertBoolTo(true),
                                                             Helper.ConvertBoolTo(true), //Is default email
                                                             Enumerations.UserRole.User.ToString(),
                                                             //Prepare common system columns
                                                             DateTime.Now);

                // Add User Address 
                this.AdapterManager.UserAddressTableAdapter.Insert(newUser.ID, address_One, address_Two, city, state,
                                                                   zipcode,
                                                                   Helper.ConvertBoolTo(true), //Is default Address
                                                                   Enumerations.UserRole.User.ToString(),
                                                                   //prepare common system columns
                                                                   DateTime.Now);

                // Add User Authentication 
                this.AdapterManager.AuthenticationTableAdapter.Insert(newUser.ID, email,
                    Encryption.GetHashedValue(password, address_One),
                    golden_Question_One, Encryption.GetHashedValue(golden_Question_One_Answer, address_One),
                                                   golden_Question_Two, Encryption.GetHashedValue(golden_Question_Two_Answer, address_One));

                return Enumerations.RegistrationResult.Success.ToString();
            }

            #endregion

            return Enumerations.RegistrationResult.Failure.ToString();
        }

        public int GetAddressID(string user_ID)
        {
            int addressID = -1;

            string whereClause = " WHERE UserID = @UserID";
            string sqlCommand = Resources.UserSELECTDataQuery + whereClause;

            SqlCommand command = new SqlCommand(sqlCommand);
            command.Parameters.AddWithValue("@UserID", (object)user_ID ?? DBNull.Value);
            this.AdapterManager.UserTableAdapter.Adapter.SelectCommand = command;

            return addressID;
        }

        /// <summary>
        /// Looks up the authentication row by user name using a parameterized query on a new
        /// connection. It returns null when no name matches case-insensitively, and rethrows any
        /// error after closing the connection.
        /// </summary>
        public Authentication GetUserAuthentication(string user_Name)
        {
            Authentication authenticationUser = null;

            SqlDataAdapter adapter = this.AdapterManager.AuthenticationTableAdapter.Adapter;
            try
            {
                string whereClause = " WHERE UserName = @UserName";
                string sqlCommand = Resources.AuthenticationSELECTDataQuery + whereClause;

                SqlCommand command = new SqlCommand(sqlCommand, new SqlConnection(Resources.ConnectionStringProduction));
                command.Parameters.AddWithValue("@UserName", (object)user_Name ?? DBNull.Value);

                adapter.SelectCommand = command;

                // Opened explicitly, so Fill leaves it open and the Close after the loop is what
                // releases it.
                this.AdapterManager.AuthenticationTableAdapter.Adapter.SelectCommand.Connection.Open();

                adapter.Fill(this.DriveManagerDataset.Authentication);

                foreach (DataRow row in this.DriveManagerDataset.Authentication.Rows)
                {
                    if (user_Name.ToUpperInvariant() == row["UserName"].ToString().ToUpperInvariant())
                    {
                        authenticationUser = new Authentication();

                        authenticationUser.UserName = row["UserName"].ToString();
                        authenticationUser.Password = row["Password"].ToString();
                        authenticationUser.GoldenQuestionOne = row["GoldenQuestionOne"].ToString();
                        authenticationUser.GoldenQuestionOneAnswer = row["GoldenQuestionOneAnswer"].ToString();
                        authenticationUser.GoldenQuestionTwo = row["GoldenQuestionTwo"].ToString();
                        authenticationUser.GoldenQuestionTwoAnswer = row["GoldenQuestionTwoAnswer"].ToString();
                        authenticationUser.ID = Convert.ToInt32(row["ID"]);

                        break;
                    }
                }

                this.AdapterManager.AuthenticationTableAdapter.Adapter.SelectCommand.Connection.Close();
            }
            catch (Exception)
            {
                //General Exception Handler
                this.AdapterManager.AuthenticationTableAdapter.Adapter.SelectCommand.Connection.Close();
                throw;
            }

            return authenticationUser;
        }

        /// <summary>
        /// Looks up the authentication row by user ID, passed as a string. Unlike
        /// GetUserAuthentication, it also fills ParentID and does not rethrow errors.
        /// </summary>
        public Authentication GetAuthentication(string user_ID)
        {
            Authentication authenticationUser = null;

            SqlDataAdapter adapter = this.AdapterManager.AuthenticationTableAdapter.Adapter;
            try
            {
                string whereClause = " WHERE UserID = @UserID";
                string sqlCommand = Resources.AuthenticationSELECTDataQuery + whereClause;

                SqlCommand command = new SqlCommand(sqlCommand, new SqlConnection(Resources.ConnectionStringProduction));
                command.Parameters.AddWithValue("@UserID", (object)user_ID ?? DBNull.Value);

                adapter.SelectCommand = command;

                this.AdapterManager.AuthenticationTableAdapter.Adapter.SelectCommand.Connection.Open();

                adapter.Fill(this.DriveManagerDataset.Authentication);

                foreach (DataRow row in this.DriveManagerDataset.Authentication.Rows)
                {
                    // The row's UserID is matched through its string form, so "42" matches the
                    // stored 42. Case folding has no effect on digits.
                    if (user_ID.ToUpperInvariant() == row["UserID"].ToString().ToUpperInvariant())
                    {
                        authenticationUser = new Authentication();

                        // A non-numeric user_ID throws FormatException here, which the catch below
                        // absorbs.
                        authenticationUser.ParentID = Convert.ToInt32(user_ID);
                        authenticationUser.GoldenQuestionOne = row["GoldenQuestionOne"].ToString();
                        authenticationUser.GoldenQuestionOneAnswer = row["GoldenQuestionOneAnswer"].ToString();
                        authenticationUser.GoldenQuestionTwo = row["GoldenQuestionTwo"].ToString();
                        authenticationUser.GoldenQuestionTwoAnswer = row["GoldenQuestionTwoAnswer"].ToString();
                        authenticationUser.Password = row["Password"].ToString();
                        authenticationUser.UserName = row["UserName"].ToString();
                        authenticationUser.ID = Convert.ToInt32(row["ID"]);

                        break;
                    }
                }

                this.AdapterManager.AuthenticationTableAdapter.Adapter.SelectCommand.Connection.Close();
            }
            catch (Exception)
            {
                //General Exception Handler
                this.AdapterManager.AuthenticationTableAdapter.Adapter.SelectCommand.Connection.Close();
            }

            // The catch does not rethrow, so a database error reaches the caller only as whatever
            // authenticationUser held, normally null.
            return authenticationUser;
        }

        /// <summary>
        /// Loads a user by name into an entity through the same parameterized fill-and-scan
        /// pattern, returning null when nothing matches or any error is caught.
        /// </summary>
        public User GetUser(string user_Name)
        {
            User user = null;

            SqlDataAdapter adapter = this.AdapterManager.UserTableAdapter.Adapter;
            try
            {
                string whereClause = " WHERE UserName = @UserName";
                string sqlCommand = Resources.UserSELECTDataQuery + whereClause;

                SqlCommand command = new SqlCommand(sqlCommand, new SqlConnection(Resources.ConnectionStringProduction));
                command.Parameters.AddWithValue("@UserName", (object)user_Name ?? DBNull.Value);

                adapter.SelectCommand = command;

                this.AdapterManager.UserTableAdapter.Adapter.SelectCommand.Connection.Open();

                adapter.Fill(this.DriveManagerDataset.User);

                foreach (DataRow row in this.DriveManagerDataset.User.Rows)
                {
                    if (user_Name.ToUpperInvariant() == row["UserName"].ToString().ToUpperInvariant())
                    {
                        user = new User();

                        user.UserName = row["UserName"].ToString();
                        user.FirstName = row["FirstName"].ToString();
                        user.LastName = row["LastName"].ToString();
                        // The date goes through its string form and DateTime.Parse, so it
                        // round-trips under the current culture's format.
                        user.RegistrationDate = DateTime.Parse(row["RegistrationDate"].ToString());
                        user.Type = Enumerations.ConvertToUserRole(row["UserType"].ToString());
                        user.ID = Convert.ToInt32(row["ID"]);

                        break;
                    }
                }

                this.AdapterManager.UserTableAdapter.Adapter.SelectCommand.Connection.Close();
            }
            catch (Exception)
            {
                //General Exception Handler
                this.AdapterManager.UserTableAdapter.Adapter.SelectCommand.Connection.Close();
            }

            // Errors are swallowed above, so a null here can mean either an unknown user or a
            // failed query.
            return user;
        }

        /// <summary>
        /// Returns the stored password value from Authentication for a user that exists in the User
        /// table, or the empty string when no User row matches.
        /// </summary>
        public string GetUserPassword(string user_Name)
        {
            string clientPassword = string.Empty;

            // The first call creates a private UserData table and replaces the manager's
            // UserTableAdapter with a fresh one. That replacement affects every later method that
            // uses this adapter, such as GetUser and RegisterUser.
            if (!this.UserDataInitialized)
            {
                this.UserData = new DBMain.UserDataTable();
                this.AdapterManager.UserTableAdapter = new DBMainTableAdapters.UserTableAdapter();
                this.UserDataInitialized = true;
            }

            // Find the user in the User table; the password is kept in Authentication
            string whereClause = " WHERE UserName = @UserName";
            string sqlCommand = Resources.UserSELECTDataQuery + whereClause;

            SqlCommand command = new SqlCommand(sqlCommand);
            command.Parameters.AddWithValue("@UserName", (object)user_Name ?? DBNull.Value);
            this.AdapterManager.UserTableAdapter.Adapter.SelectCommand = command;
            this.AdapterManager.UserTableAdapter.Fill(this.UserData);

            foreach (DataRow row in this.UserData.Rows)
            {
                if (user_Name.ToUpperInvariant() == row["UserName"].ToString().ToUpperInvariant())
                {
                    // If the User row exists but no Authentication row does, GetUserAuthentication
                    // returns null and reading Password throws NullReferenceException.
                    return GetUserAuthentication(user_Name).Password;
                }
            }

            return clientPassword; // returns an empty password if no match for user name
        }
    }
}
