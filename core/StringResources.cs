/*
 * Keeps the texts that pages show as string constants; as const values they are copied into each
 * calling assembly when that assembly is compiled. None of them holds a format placeholder, so
 * each is shown exactly as written.
 */
namespace BCC.Core
{
    /// <summary>
    /// Texts that the pages show to the user.
    /// </summary>
    public static class StringResources
    {
        public const string AddUserAfterRegisterMessage = "Your account has been created. Please sign in.";
        public const string LoginAttempts = "Several sign-in attempts have failed. Your account will be locked after further failed attempts.";
        public const string UserHasBeenLocked = "Your account has been locked. Please contact your administrator.";
        public const string PasswordIsTooShort = "The new password is too short.";
        public const string PasswordIsTooLong = "The new password is too long.";
        public const string ErrorSpecialCharPassword = "The new password does not contain enough special characters.";
        public const string PasswordNonUsedAsyncLogin = "The new password must differ from the current password.";
        public const string PasswordChanged = "The password could not be changed: the current password is not correct.";
        public const string PasswordChangedDenied = "The password change was denied.";
        public const string ErrorChangePassword = "The user could not be found; the password was not changed.";
    }
}
