/*
 * Checks CheckGuildNameArgs' rules on guild names. The cases are consistent with each Chinese
 * character counting twice: the two-character Chinese name passes like "abcd", while seven
 * characters fail like thirteen letters, and a space makes the name unavailable.
 */
using Dalnolio.Daldedor.ServerClientShared.Core;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Xunit;

namespace Dalnolio.Daldedor.Tests.ServerClientShared
{
    public class GuildCheckerTests
    {
        [Theory]
        [InlineData("", GameErrorCode.GuildNameIsEmpty)]
        [InlineData("abc", GameErrorCode.GuildNameTooShort)]
        [InlineData("abcdefghijklm", GameErrorCode.GuildNameTooLong)]
        [InlineData("龙之战团龙之战", GameErrorCode.GuildNameTooLong)]
        [InlineData("ab cd", GameErrorCode.GuildNameNotAvailable)]
        [InlineData("abcd", GameErrorCode.Ok)]
        [InlineData("战团", GameErrorCode.Ok)]
        public void GuildNameIsMeasuredInDisplayWidth(string name, GameErrorCode expected)
        {
            Assert.Equal(expected, GuildChecker.CheckGuildNameArgs(name));
        }
    }
}
