// Stand-in for the SQL Server membership provider, which cannot run here: keeps the users in the
// authStore database (aspnet_Users, aspnet_Membership) and does what the site calls: sign-in with
// failed-attempt counting and lock-out, GetUser, ChangePassword and UpdateUser; it also keeps
// ChangePasswordQuestionAndAnswer. Other members are not used by the site and are not supported.
using System;
using System.Collections.Specialized;
using System.Data;
using System.Security.Cryptography;
using System.Text;
using System.Web.Security;
using BCC.Core;

namespace Stubs.Security
{
    public class AuthStoreMembershipProvider : MembershipProvider
    {
        private string connectionName = "authStore";
        private int maxInvalidPasswordAttempts = 5;

        public override void Initialize(string name, NameValueCollection config)
        {
            base.Initialize(name, config);
            if (config["connectionStringName"] != null)
                connectionName = config["connectionStringName"];
            if (config["maxInvalidPasswordAttempts"] != null)
                maxInvalidPasswordAttempts = Convert.ToInt32(config["maxInvalidPasswordAttempts"]);
        }

        public override int MaxInvalidPasswordAttempts { get { return maxInvalidPasswordAttempts; } }

        public static string Hash(string salt, string password)
        {
            byte[] saltBytes = Convert.FromBase64String(salt);
            byte[] passwordBytes = Encoding.Unicode.GetBytes(password);
            byte[] all = new byte[saltBytes.Length + passwordBytes.Length];
            saltBytes.CopyTo(all, 0);
            passwordBytes.CopyTo(all, saltBytes.Length);
            using (SHA256 sha = SHA256.Create())
                return Convert.ToBase64String(sha.ComputeHash(all));
        }

        private DataRow Find(string username)
        {
            DataTable table = Database.Query(connectionName,
                "SELECT u.UserId, u.UserName, u.LastActivityDate, m.* FROM aspnet_Users u " +
                "JOIN aspnet_Membership m ON m.UserId = u.UserId WHERE u.LoweredUserName = @name",
                "@name", (username ?? "").ToLowerInvariant());
            return table.Rows.Count == 0 ? null : table.Rows[0];
        }

        // Checks the password as SQL Server's provider does: a locked-out user always fails; a
        // wrong password counts a failed attempt and locks the user at the limit; a right one
        // clears the count. An unapproved user fails even with the right password.
        private bool CheckPassword(string username, string password, bool recordLogin)
        {
            DataRow row = Find(username);
            if (row == null || Convert.ToBoolean(row["IsLockedOut"]))
                return false;
            DateTime now = DateTime.Now;
            if (Hash((string)row["PasswordSalt"], password ?? "") != (string)row["Password"])
            {
                int failed = Convert.ToInt32(row["FailedPasswordAttemptCount"]) + 1;
                bool locked = failed >= maxInvalidPasswordAttempts;
                Database.Execute(connectionName,
                    "UPDATE aspnet_Membership SET FailedPasswordAttemptCount = @failed, IsLockedOut = @locked, " +
                    "LastLockoutDate = CASE WHEN @locked = 1 THEN @now ELSE LastLockoutDate END WHERE UserId = @id",
                    "@failed", failed, "@locked", locked ? 1 : 0, "@now", now, "@id", row["UserId"]);
                return false;
            }
            Database.Execute(connectionName,
                "UPDATE aspnet_Membership SET FailedPasswordAttemptCount = 0, " +
                "LastLoginDate = CASE WHEN @login = 1 THEN @now ELSE LastLoginDate END WHERE UserId = @id",
                "@login", recordLogin ? 1 : 0, "@now", now, "@id", row["UserId"]);
            if (recordLogin)
                Database.Execute(connectionName, "UPDATE aspnet_Users SET LastActivityDate = @now WHERE UserId = @id",
                    "@now", now, "@id", row["UserId"]);
            return Convert.ToBoolean(row["IsApproved"]);
        }

        public override bool ValidateUser(string username, string password)
        {
            return CheckPassword(username, password, true);
        }

        private static DateTime Date(object value)
        {
            return value == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(value);
        }

        /// <summary>
        /// userIsOnline is ignored here. SqlMembershipProvider instead updates the user's last
        /// activity date when it is true.
        /// </summary>
        public override MembershipUser GetUser(string username, bool userIsOnline)
        {
            DataRow row = Find(username);
            if (row == null)
                return null;
            return new MembershipUser(Name, (string)row["UserName"], row["UserId"], row["Email"] as string,
                row["PasswordQuestion"] as string, row["Comment"] as string, Convert.ToBoolean(row["IsApproved"]),
                Convert.ToBoolean(row["IsLockedOut"]), Date(row["CreateDate"]), Date(row["LastLoginDate"]),
                Date(row["LastActivityDate"]), Date(row["LastPasswordChangedDate"]), Date(row["LastLockoutDate"]));
        }

        public override bool ChangePassword(string username, string oldPassword, string newPassword)
        {
            if (!CheckPassword(username, oldPassword, false))
                return false;
            byte[] saltBytes = new byte[16];
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
                random.GetBytes(saltBytes);
            string salt = Convert.ToBase64String(saltBytes);
            return Database.Execute(connectionName,
                "UPDATE aspnet_Membership SET Password = @hash, PasswordSalt = @salt, LastPasswordChangedDate = @now " +
                "WHERE UserId = (SELECT UserId FROM aspnet_Users WHERE LoweredUserName = @name)",
                "@hash", Hash(salt, newPassword), "@salt", salt, "@now", DateTime.Now,
                "@name", username.ToLowerInvariant()) == 1;
        }

        public override bool ChangePasswordQuestionAndAnswer(string username, string password, string newPasswordQuestion, string newPasswordAnswer)
        {
            if (!CheckPassword(username, password, false))
                return false;
            return Database.Execute(connectionName,
                "UPDATE aspnet_Membership SET PasswordQuestion = @question, PasswordAnswer = @answer " +
                "WHERE UserId = (SELECT UserId FROM aspnet_Users WHERE LoweredUserName = @name)",
                "@question", newPasswordQuestion, "@answer", newPasswordAnswer, "@name", username.ToLowerInvariant()) == 1;
        }

        public override void UpdateUser(MembershipUser user)
        {
            Database.Execute(connectionName,
                "UPDATE aspnet_Membership SET Email = @email, Comment = @comment, IsApproved = @approved " +
                "WHERE UserId = (SELECT UserId FROM aspnet_Users WHERE LoweredUserName = @name)",
                "@email", user.Email, "@comment", user.Comment, "@approved", user.IsApproved ? 1 : 0,
                "@name", user.UserName.ToLowerInvariant());
        }

        /// <summary>
        /// The getter always gives "/" and the setter drops the value, unlike
        /// SqlMembershipProvider, which keeps the application name it is given.
        /// </summary>
        public override string ApplicationName { get { return "/"; } set { } }
        public override bool EnablePasswordReset { get { return false; } }
        public override bool EnablePasswordRetrieval { get { return false; } }
        /// <summary>
        /// This stub requires no non-alphanumeric characters and accepts passwords of one
        /// character, and ChangePassword checks neither rule. SqlMembershipProvider requires 1 and
        /// 7 by default and rejects new passwords that break them.
        /// </summary>
        public override int MinRequiredNonAlphanumericCharacters { get { return 0; } }
        public override int MinRequiredPasswordLength { get { return 1; } }
        /// <summary>
        /// With no window, failed attempts add up until a right password clears them.
        /// SqlMembershipProvider also restarts the count once its attempt window, 10 minutes by
        /// default, has passed.
        /// </summary>
        public override int PasswordAttemptWindow { get { return 0; } }
        public override MembershipPasswordFormat PasswordFormat { get { return MembershipPasswordFormat.Hashed; } }
        public override string PasswordStrengthRegularExpression { get { return ""; } }
        public override bool RequiresQuestionAndAnswer { get { return false; } }
        public override bool RequiresUniqueEmail { get { return false; } }

        public override MembershipUser CreateUser(string username, string password, string email, string passwordQuestion, string passwordAnswer, bool isApproved, object providerUserKey, out MembershipCreateStatus status) { throw new NotSupportedException(); }
        public override bool DeleteUser(string username, bool deleteAllRelatedData) { throw new NotSupportedException(); }
        public override MembershipUserCollection FindUsersByEmail(string emailToMatch, int pageIndex, int pageSize, out int totalRecords) { throw new NotSupportedException(); }
        public override MembershipUserCollection FindUsersByName(string usernameToMatch, int pageIndex, int pageSize, out int totalRecords) { throw new NotSupportedException(); }
        public override MembershipUserCollection GetAllUsers(int pageIndex, int pageSize, out int totalRecords) { throw new NotSupportedException(); }
        public override int GetNumberOfUsersOnline() { throw new NotSupportedException(); }
        public override string GetPassword(string username, string answer) { throw new NotSupportedException(); }
        public override MembershipUser GetUser(object providerUserKey, bool userIsOnline) { throw new NotSupportedException(); }
        public override string GetUserNameByEmail(string email) { throw new NotSupportedException(); }
        public override string ResetPassword(string username, string answer) { throw new NotSupportedException(); }
        /// <summary>
        /// A locked-out user cannot be unlocked through this stub, whereas SqlMembershipProvider
        /// clears the lock-out and the failed counts.
        /// </summary>
        public override bool UnlockUser(string userName) { throw new NotSupportedException(); }
    }
}
