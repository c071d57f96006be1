/*
 * Builds random passwords from keyboard characters grouped by the hand that types them.
 * GeneratePassword checks the request, BuildStock joins the chosen character sets, and
 * CreatePassword draws candidates until IsValidPassword accepts one or the trial limit runs out.
 * Each draw shuffles stock positions through Randomizer, whose cryptographic source is shared by
 * all instances. PasswordGenerator exposes this through IPasswordGenerator.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Model
{
    public abstract class BasePasswordGenerator
    {
        #region ctor, props

        /// <summary>
        /// The private setters mean the bounds are set only here, and every possible stock holds at
        /// least 32 characters, so a 12-character draw always has enough distinct positions.
        /// </summary>
        protected BasePasswordGenerator()
        {
            MaximumLength = 12;
            MinimumLength = 4;
        }

        [Description("Requested password length must not be less than this value")]
        public virtual int MinimumLength { get; private set; }

        [Description("Requested password length must not be more than this value")]
        public virtual int MaximumLength { get; private set; }

        #endregion ctor, props


        #region public methods

        [Description("Overrideable method for computing and returning a password")]
        public virtual string GeneratePassword(PasswordGenerationInfo info)
        {
            // Any failed check, such as length 3 or both hands off, yields an empty string rather
            // than an exception.
            if (info.Length >= MinimumLength && info.Length <= MaximumLength
                && (info.UseLeftHand || info.UseRightHand))
            {
                var stock = BuildStock(info);
                if (stock.Length > 0)
                {
                    return CreatePassword(stock, info.Length);
                }
            }
            return string.Empty;
        }

        #endregion public methods


        #region helper methods

        /// <summary>
        /// Stock order is lowercase, then uppercase, then symbols, with the left hand before the
        /// right. Digits are unchanged by ToUpper, so each one appears twice and is twice as likely
        /// to be drawn as a letter.
        /// </summary>
        private static string BuildStock(PasswordGenerationInfo info)
        {
            string result = string.Empty;

            if (info.UseLeftHand)
            {
                result += Left;
                result += Left.ToUpper();
                if (info.UseSymbols)
                {
                    result += SymbolsLeft;
                }
            }
            if (info.UseRightHand)
            {
                result += Right;
                result += Right.ToUpper();
                if (info.UseSymbols)
                {
                    result += SymbolsRight;
                }
            }

            return result;
        }

        /// <summary>
        /// Each trial takes the first length entries of a fresh permutation of stock positions, so
        /// no position is used twice. Length must not exceed the stock size, which
        /// GeneratePassword's bounds ensure. If all MaxTrials candidates fail validation, the last
        /// one is returned anyway.
        /// </summary>
        private static string CreatePassword(string eligibleCharacters, int length)
        {
            int currTrial;

            string candidatePassword = string.Empty;

            // construct desired password; try some randoms
            for (currTrial = 0; currTrial < MaxTrials; currTrial++)
            {
                // produce random cipher
                var randomIndexes = new Randomizer().GetRandomInts(eligibleCharacters.Length);

                StringBuilder password = new StringBuilder();
                for (int curr = 0; curr < length; curr++)
                {
                    password.Append(eligibleCharacters[randomIndexes[curr]]);
                }

                candidatePassword = password.ToString();

                // check cipher
                if (IsValidPassword(candidatePassword))
                {
                    break; // we have a valid candidate password
                }
            }

            return candidatePassword;
        }

        /// <summary>
        /// Accepts a candidate only if it has an uppercase letter, a lowercase letter and a digit;
        /// symbols are not checked.
        /// </summary>
        private static bool IsValidPassword(string candidatePassword)
        {
            // break cipher into parts
            char[] parts = candidatePassword.ToCharArray();

            // check password parts by category
            if (parts.Where(char.IsUpper).Any() &&
                parts.Where(char.IsLower).Any() &&
                parts.Where(char.IsDigit).Any())
            {
                return true;
            }

            return false;
        }

        #endregion helper methods


        #region protected

        protected sealed class Randomizer
        {
            /// <summary>
            /// Shared by all Randomizer instances, so creating a new Randomizer on each trial in
            /// CreatePassword does not create a new source.
            /// </summary>
            private static readonly RandomNumberGenerator _rand = RandomNumberGenerator.Create();

            public List<int> GetRandomInts(int count)
            {
                // Starts as the identity sequence 0..count-1; only swaps follow, so the result is
                // always a permutation.
                int[] all = Enumerable.Range(0, count).ToArray();

                // Count squared random swaps, for example 1600 for the 40-character left-hand
                // stock without symbols.
                for (int i = 0; i < count * count; i++)
                {
                    int x = Next(count);
                    int y = Next(count);

                    // Skipping equal indexes matters because XOR-swapping an element with itself
                    // would set it to zero.
                    if (x != y)
                    {
                        // Swap values at x and y.
                        all[x] ^= all[y];
                        all[y] ^= all[x];
                        all[x] ^= all[y];
                    }
                }

                return all.ToList();
            }

            private int Next(int maxExclusive)
            {
                // A range of 0 or 1 has only one result, and returning here also avoids a modulo
                // by zero below.
                if (maxExclusive <= 1)
                {
                    return 0;
                }

                uint range = (uint)maxExclusive;
                // Values at or above limit are rejected so the modulo is unbiased; for range 10,
                // limit is 4294967290 and the top 6 values are redrawn.
                uint limit = uint.MaxValue - (uint.MaxValue % range);
                byte[] bytes = new byte[4];
                uint value;
                do
                {
                    _rand.GetBytes(bytes);
                    value = BitConverter.ToUInt32(bytes, 0);
                }
                while (value >= limit);

                return (int)(value % range);
            }
        }

        [Description("Keys reachable with the left hand")]
        protected static readonly string Left = "12345qwertasdfgzxcvb";

        [Description("Keys reachable with the right hand")]
        protected static readonly string Right = "67890yuiophjklnm";

        [Description("Symbols reachable with the left hand")]
        protected static readonly string SymbolsLeft = "!|%";

        [Description("Symbols reachable with the right hand")]
        protected static readonly string SymbolsRight = "^&*()_+{}[]-=:@~';#,./<>?";

        /// <summary>
        /// Upper bound on candidates CreatePassword draws before settling for the last one.
        /// </summary>
        protected static readonly int MaxTrials = 1000;

        #endregion protected
    }

    /// <summary>
    /// Adds nothing; the inherited public members satisfy IPasswordGenerator.
    /// </summary>
    public sealed class PasswordGenerator : BasePasswordGenerator, IPasswordGenerator
    {   }
}
