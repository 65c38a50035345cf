/*
 * Checks a proposed guild name and returns the first GameErrorCode that fails, or Ok.
 */
using System.Text.RegularExpressions;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Core
{
    public static class GuildChecker
    {
        const byte GuildNameMaxLength = 12;
        const byte GuildNameMinLength = 4;
        const byte GuildTileMaxLength = 40;

        /// <summary>
        /// Only characters in U+4E00 to U+9FA5, ASCII letters and digits match, so spaces and
        /// punctuation fail; the {2,12} bound counts characters.
        /// </summary>
        static readonly Regex GuildNameRegex = new Regex(@"^[\u4E00-\u9FA5a-zA-Z0-9]{2,12}$");
        static readonly Regex GuildTileRegex = new Regex(@"^[\u4E00-\u9FA5a-zA-Z0-9]{0,80}$");

        public static GameErrorCode CheckGuildNameArgs(string guildName)
        {
            if (string.IsNullOrEmpty(guildName))
                return GameErrorCode.GuildNameIsEmpty;

            // Both length bounds use this measure and run before the regex, so a name that is too
            // long and has bad characters reports GuildNameTooLong.
            int strLen = StringUnity.GetStringLength(guildName);

            if (strLen > GuildNameMaxLength)
                return GameErrorCode.GuildNameTooLong;

            if (strLen < GuildNameMinLength)
                return GameErrorCode.GuildNameTooShort;

            if (!GuildNameRegex.IsMatch(guildName))
                return GameErrorCode.GuildNameNotAvailable;

            return GameErrorCode.Ok;
        }
    }
}
