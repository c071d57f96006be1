/*
 * Checks the password generator: every length in its range yields a password of exactly that
 * length, with upper-case, lower-case and digit characters taken only from the chosen hand's keys.
 * A length outside the range, or no hand chosen, gives an empty string.
 */
using System.Linq;
using Model;
using Xunit;

namespace Tests
{
    public class PasswordGeneratorTests
    {
        /// <summary>
        /// Lower-case keys for each hand; the checks lower-case each character first, so upper-case
        /// letters pass too.
        /// </summary>
        private const string LeftKeys = "12345qwertasdfgzxcvb";
        private const string RightKeys = "67890yuiophjklnm";

        [Fact]
        public void PasswordsHaveTheAskedLengthAndOnlyTheChosenKeys()
        {
            IPasswordGenerator generator = new PasswordGenerator();
            for (int length = generator.MinimumLength; length <= generator.MaximumLength; length++)
            {
                string left = generator.GeneratePassword(new PasswordGenerationInfo { Length = length, UseLeftHand = true });
                // The right hand also asks for symbols, so its check below adds the symbol
                // characters to the right-hand keys.
                string right = generator.GeneratePassword(new PasswordGenerationInfo { Length = length, UseRightHand = true, UseSymbols = true });

                Assert.Equal(length, left.Length);
                Assert.Equal(length, right.Length);
                Assert.All(new[] { left, right }, password =>
                    Assert.True(password.Any(char.IsUpper) && password.Any(char.IsLower) && password.Any(char.IsDigit), password));
                Assert.All(left, c => Assert.Contains(char.ToLowerInvariant(c), LeftKeys));
                Assert.All(right, c => Assert.Contains(char.ToLowerInvariant(c), RightKeys + "^&*()_+{}[]-=:@~';#,./<>?"));
            }
        }

        [Fact]
        public void OutOfRangeLengthOrNoHandGivesAnEmptyPassword()
        {
            IPasswordGenerator generator = new PasswordGenerator();
            Assert.Equal(string.Empty, generator.GeneratePassword(new PasswordGenerationInfo { Length = 3, UseLeftHand = true }));
            Assert.Equal(string.Empty, generator.GeneratePassword(new PasswordGenerationInfo { Length = 13, UseRightHand = true }));
            // Symbols alone, with neither hand chosen, still give an empty password.
            Assert.Equal(string.Empty, generator.GeneratePassword(new PasswordGenerationInfo { Length = 8, UseSymbols = true }));
        }
    }
}
