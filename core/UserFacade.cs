using System;
using System.Web;

namespace BCC.Core
{
    /// <summary>
    /// The user of the current request.
    /// </summary>
    public class UserFacade
    {
        public static UserFacade Instance { get { return new UserFacade(); } }

        /// <summary>
        /// The signed-in user; while nobody is signed in, the user named in the sign-in attempt of
        /// this request (the filled-in UserName box of the Login or ChangePassword control; a browser
        /// posts the other one empty).
        /// </summary>
        public User User
        {
            get
            {
                HttpContext context = HttpContext.Current;
                if (context == null)
                    return null;
                if (context.User != null && context.User.Identity.IsAuthenticated)
                    return User.GetByName(context.User.Identity.Name);
                foreach (string key in context.Request.Form.AllKeys)
                    if (key != null && key.EndsWith("$UserName", StringComparison.Ordinal) && context.Request.Form[key] != "")
                        return User.GetByName(context.Request.Form[key]);
                return null;
            }
        }

        /// <summary>
        /// The date of the user's last sign-in, or DateTime.MinValue when none is recorded.
        /// </summary>
        public static DateTime GetLastLoginActivityDate(string userName)
        {
            object value = Database.Scalar("authStore",
                "SELECT m.LastLoginDate FROM aspnet_Users u JOIN aspnet_Membership m ON m.UserId = u.UserId " +
                "WHERE u.LoweredUserName = @name", "@name", (userName ?? "").ToLowerInvariant());
            return value == null || value == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(value);
        }
    }
}
