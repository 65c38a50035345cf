using System.Text.RegularExpressions;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Core
{
    public static class UserOperator
    {
        const byte UserNameMinLength = 4;
        const byte UserNameMaxLength = 20;
        const byte PasswordMinLength = 6;
        const byte PasswordMaxLength = 20;

        static readonly Regex UserNameRegex = new Regex(@"^[a-zA-Z0-9_]+$");

        /// <summary>
        /// Checks the user name and password typed to register or log in, before anything is sent:
        /// a name of 4 to 20 letters, digits or underscores and a password of 6 to 20 characters.
        /// </summary>
        public static GameErrorCode CheckRegisterArgs(string userName, string password)
        {
            if (string.IsNullOrEmpty(userName) || userName.Length < UserNameMinLength)
                return GameErrorCode.UserNameTooShort;

            if (userName.Length > UserNameMaxLength)
                return GameErrorCode.UserNameTooLong;

            if (!UserNameRegex.IsMatch(userName))
                return GameErrorCode.UserNameNotAvailable;

            // No code names the password, so a bad one is an invalid argument.
            if (string.IsNullOrEmpty(password) || password.Length < PasswordMinLength || password.Length > PasswordMaxLength)
                return GameErrorCode.ArgumentInvalid;

            return GameErrorCode.Ok;
        }
    }
}
