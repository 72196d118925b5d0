using System;
using System.Data;

namespace BCC.Core
{
    /// <summary>
    /// An organisation unit, such as a partner, that users belong to.
    /// </summary>
    public class OrganizationUnit
    {
        public int OrganizationID { get; private set; }
        public string Name { get; private set; }

        /// <summary>The unit of the user with that login, or null when the user has none.</summary>
        public static OrganizationUnit GetOrganizationUnitByLogin(string login)
        {
            DataTable table = Database.Query("authStore",
                "SELECT o.OrganizationID, o.Name FROM OrganizationUnits o " +
                "JOIN OrganizationUnitUsers ou ON ou.OrganizationID = o.OrganizationID " +
                "JOIN aspnet_Users u ON u.UserId = ou.UserId WHERE u.LoweredUserName = @login",
                "@login", (login ?? "").ToLowerInvariant());
            if (table.Rows.Count == 0)
                return null;
            return new OrganizationUnit
            {
                OrganizationID = Convert.ToInt32(table.Rows[0]["OrganizationID"]),
                Name = (string)table.Rows[0]["Name"]
            };
        }
    }
}

namespace it.cylano.bcc.businesslogic
{
    /// <summary>
    /// Business rules of organisation units.
    /// </summary>
    public static class OrganizationUnit
    {
        public static void SetLastAccessDate(int organizationID, DateTime lastAccessDate)
        {
            BCC.Core.Database.Execute("authStore",
                "UPDATE OrganizationUnits SET LastAccessDate = @date WHERE OrganizationID = @id",
                "@date", lastAccessDate, "@id", organizationID);
        }
    }
}
