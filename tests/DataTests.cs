using System;
using BusinessLogicUnit;
using BusinessLogicUnit.Data;
using BusinessLogicUnit.Entities.Administration;
using Xunit;

namespace HedgehogDataEncryption.Tests
{
    /// <summary>
    /// Runs against the SQL Server stand-in (stubs/sqlserver.py) that test.sh starts.
    /// </summary>
    public class DataManagerTests
    {
        private readonly DataManager _data = new DataManager();

        private User Register(string email)
        {
            Assert.Equal(Enumerations.RegistrationResult.Success.ToString(), _data.RegisterUser("Ann", "Smith",
                "Main St 1", "Flat 2", "Town", "ST", "12345", email, email, "secret", "secret",
                "First pet?", "Rex", "Birth town?", "Oslo"));
            return _data.GetUser(email);
        }

        [Fact]
        public void RegisteredUserAndAuthenticationAreFound()
        {
            string email = Guid.NewGuid().ToString("N") + "@example.com";
            User user = Register(email);
            Assert.Equal(Enumerations.RegistrationResult.UserExists.ToString(), _data.RegisterUser("Bob", "Jones",
                "", "", "", "", "", email, email, "other", "other", "", "", "", ""));

            Assert.Equal("Ann", user.FirstName);
            Assert.Equal("Smith", user.LastName);
            Assert.Equal(email, user.UserName);
            Assert.Equal(Enumerations.UserRole.User, user.Type);
            Assert.Equal(DateTime.Today, user.RegistrationDate.Date);

            // A new DataManager finds the user by the name in another case only in what the server returns.
            Authentication byName = new DataManager().GetUserAuthentication(email.ToUpperInvariant());
            Assert.Equal(user.ID, new DataManager().GetUser(email.ToUpperInvariant()).ID);
            Assert.Equal(email, byName.UserName);
            Assert.Equal(Encryption.GetHashedValue("secret", "Main St 1"), byName.Password);
            Assert.Equal(Encryption.GetHashedValue("Oslo", "Main St 1"), byName.GoldenQuestionTwoAnswer);

            Authentication byID = new DataManager().GetAuthentication(user.ID.ToString());
            Assert.Equal(user.ID, byID.ParentID);
            Assert.Equal("First pet?", byID.GoldenQuestionOne);
            Assert.Equal(byName.Password, new DataManager().GetUserPassword(email.ToUpperInvariant()));
            Assert.Null(_data.GetUserAuthentication("nobody@example.com"));
        }

        [Fact]
        public void SessionKeyIsReplacedAndItsPasswordKept()
        {
            User user = Register(Guid.NewGuid().ToString("N") + "@example.com");

            _data.InsertSessionKey(user, "public one", "private one");
            _data.InsertSessionKey(user, "public two", "private two");
            _data.SymetricPasswordUpdate(user, "session password");

            Assert.Equal("session password", _data.GetSymetricPassword(user));
            Assert.Equal(1, _data.DriveManagerDataset.SessionKey.Rows.Count);
            Assert.Equal("private two", ((DBMain.SessionKeyRow)_data.DriveManagerDataset.SessionKey.Rows[0]).PrivateKey);
            Assert.Equal("public two", _data.GetExistingSessionKeys(user).PublicKey);
            Assert.Equal("private two", _data.GetPrivateKey(user.ID));

            _data.DeleteSessionKey(user.ID);
            Assert.Equal("", _data.GetSymetricPassword(user));
        }

        [Fact]
        public void UnsavedUserKeepsItsSessionKeys()
        {
            User unsaved = new User("Not", "Saved");
            unsaved.ID = -1;
            _data.InsertSessionKey(unsaved, "public", "private");
            _data.SymetricPasswordUpdate(unsaved, "kept");

            _data.DeleteSessionKey(-1);

            Assert.Equal("kept", _data.GetSymetricPassword(unsaved));
        }
    }
}
