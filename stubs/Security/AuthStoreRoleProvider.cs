// Stand-in for the SQL Server role provider, which cannot run here: reads the roles of a user
// from the authStore database (aspnet_Roles, aspnet_UsersInRoles). Only the look-ups are
// supported; the site manages no roles.
using System;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Web.Security;
using BCC.Core;

namespace Stubs.Security
{
    public class AuthStoreRoleProvider : RoleProvider
    {
        private string connectionName = "authStore";

        public override void Initialize(string name, NameValueCollection config)
        {
            base.Initialize(name, config);
            if (config["connectionStringName"] != null)
                connectionName = config["connectionStringName"];
        }

        public override string[] GetRolesForUser(string username)
        {
            DataTable table = Database.Query(connectionName,
                "SELECT r.RoleName FROM aspnet_Roles r JOIN aspnet_UsersInRoles ur ON ur.RoleId = r.RoleId " +
                "JOIN aspnet_Users u ON u.UserId = ur.UserId WHERE u.LoweredUserName = @name",
                "@name", (username ?? "").ToLowerInvariant());
            return table.Rows.Cast<DataRow>().Select(row => (string)row["RoleName"]).ToArray();
        }

        public override bool IsUserInRole(string username, string roleName)
        {
            return GetRolesForUser(username).Contains(roleName, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The getter always gives "/" and the setter drops the value, unlike SqlRoleProvider,
        /// which keeps the application name it is given.
        /// </summary>
        public override string ApplicationName { get { return "/"; } set { } }

        public override void AddUsersToRoles(string[] usernames, string[] roleNames) { throw new NotSupportedException(); }
        public override void CreateRole(string roleName) { throw new NotSupportedException(); }
        public override bool DeleteRole(string roleName, bool throwOnPopulatedRole) { throw new NotSupportedException(); }
        public override string[] FindUsersInRole(string roleName, string usernameToMatch) { throw new NotSupportedException(); }
        public override string[] GetAllRoles() { throw new NotSupportedException(); }
        public override string[] GetUsersInRole(string roleName) { throw new NotSupportedException(); }
        public override void RemoveUsersFromRoles(string[] usernames, string[] roleNames) { throw new NotSupportedException(); }
        public override bool RoleExists(string roleName) { throw new NotSupportedException(); }
    }
}
