using System.Text.RegularExpressions;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Core
{
    public static class PlayerNameChecker
    {
        const byte PlayerNameMaxLength = 12;
        const byte PlayerNameMinLength = 4;

        static readonly Regex PlayerNameRegex = new Regex(@"^[\u4E00-\u9FA5a-zA-Z0-9]+$");

        /// <summary>
        /// Measured like a guild name (GuildChecker): the length is StringUnity's display length, so
        /// an ideograph counts 2, and only ideographs, ASCII letters and digits are allowed.
        /// </summary>
        public static GameErrorCode ValidatePlayeName(string playerName)
        {
            if (string.IsNullOrEmpty(playerName))
                return GameErrorCode.PlayerNameNotAvailable;

            int strLen = StringUnity.GetStringLength(playerName);

            if (strLen > PlayerNameMaxLength)
                return GameErrorCode.PlayerNameTooLong;

            if (strLen < PlayerNameMinLength)
                return GameErrorCode.PlayerNameTooShort;

            if (!PlayerNameRegex.IsMatch(playerName))
                return GameErrorCode.PlayerNameInvalidChar;

            return GameErrorCode.Ok;
        }
    }
}
