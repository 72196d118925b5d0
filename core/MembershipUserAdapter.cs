/*
 * Wraps the membership provider's user behind IMembershipUser and passes updates and password
 * changes straight on to the provider.
 */
using System.Web.Security;

namespace BCC.Core
{
    /// <summary>
    /// A membership user as the pages use it.
    /// </summary>
    public interface IMembershipUser
    {
        string UserName { get; }
        bool IsLockedOut { get; set; }
    }

    /// <summary>
    /// Adapts the membership provider's MembershipUser to IMembershipUser.
    /// </summary>
    public class MembershipUserAdapter : IMembershipUser
    {
        private readonly System.Web.Security.MembershipUser user;

        private MembershipUserAdapter(System.Web.Security.MembershipUser user)
        {
            this.user = user;
            // IsLockedOut is a copy taken here and kept in the adapter's own property.
            IsLockedOut = user.IsLockedOut;
        }

        public string UserName { get { return user.UserName; } }

        public bool IsLockedOut { get; set; }

        public static IMembershipUser MembershipUser(User user)
        {
            // Passing false asks GetUser not to mark the user as online; an unknown name makes
            // GetUser return null, and the constructor then throws.
            return new MembershipUserAdapter(Membership.GetUser(user.UserName, false));
        }

        public static void UpdateUser(IMembershipUser membershipUser)
        {
            // The cast accepts only adapters made by MembershipUser; any other IMembershipUser
            // throws InvalidCastException.
            Membership.UpdateUser(((MembershipUserAdapter)membershipUser).user);
        }

        public static bool ChangePassword(string userName, string oldPassword, string newPassword)
        {
            return Membership.Provider.ChangePassword(userName, oldPassword, newPassword);
        }
    }
}
