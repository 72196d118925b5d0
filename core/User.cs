using System;
using System.Data;

namespace BCC.Core
{
    /// <summary>
    /// A user of the authStore database, with the sign-in state kept by the membership tables.
    /// </summary>
    public class User
    {
        public string UserName { get; private set; }
        public int FailedPasswordAttemptCount { get; private set; }
        public bool IsApproved { get; private set; }
        public bool IsLockedOut { get; private set; }

        /// <summary>The user with that name, or null when there is none.</summary>
        public static User GetByName(string userName)
        {
            DataTable table = Database.Query("authStore",
                "SELECT u.UserName, m.FailedPasswordAttemptCount, m.IsApproved, m.IsLockedOut FROM aspnet_Users u " +
                "JOIN aspnet_Membership m ON m.UserId = u.UserId WHERE u.LoweredUserName = @name",
                "@name", (userName ?? "").ToLowerInvariant());
            if (table.Rows.Count == 0)
                return null;
            DataRow row = table.Rows[0];
            return new User
            {
                UserName = (string)row["UserName"],
                FailedPasswordAttemptCount = Convert.ToInt32(row["FailedPasswordAttemptCount"]),
                IsApproved = Convert.ToBoolean(row["IsApproved"]),
                IsLockedOut = Convert.ToBoolean(row["IsLockedOut"])
            };
        }
    }
}
