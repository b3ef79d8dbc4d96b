/*
 * Checks a ten-character head serial number position by position and reports which character
 * positions fail. Positions follow a fixed layout: a letter A to K, a digit, a two-digit week from
 * 01 to 53, then a six-digit sequence. Checks run in that order and stop at the first failing
 * rule, so a result marks at most one group of positions as false.
 */
using System.Text.RegularExpressions;
using System.Linq;
using System.Collections.Generic;
using System.Globalization;

namespace V5.Common.Helpers
{
    public class HeadSerialNumberValidationHelper
    {
        /// <summary>
        /// Returns one flag per position, index 0 to 9, where true means valid; a null or blank
        /// input yields an empty list, and an input shorter than ten characters yields ten false
        /// flags.
        /// </summary>
        public static List<bool> IsValid(string serialNumber)
        {
            var defaultResult = Enumerable.Repeat(true, 10).ToList();

            if(string.IsNullOrWhiteSpace(serialNumber))
            {
                defaultResult.Clear();
                return defaultResult;
            }

            var serialNumberChars = serialNumber.ToCharArray();

            if(serialNumberChars != null)
            {
                if(serialNumberChars.Length < 10)
                {
                    defaultResult = Enumerable.Repeat(false, 10).ToList();
                    return defaultResult;
                }

                // Only the first character is tested, so a lowercase letter a to k also passes.
                Regex r = new Regex(@"[a-k]+", RegexOptions.IgnoreCase);
                if (!r.Match(serialNumberChars[0].ToString()).Success)
                {
                    defaultResult[0] = false;
                    return defaultResult;
                }

                Regex helperIsNumbers = new Regex(@"[0-9]");
                if (!helperIsNumbers.Match(serialNumberChars[1].ToString()).Success)
                {
                    defaultResult[1] = false;
                    return defaultResult;
                }

                // A capital letter in either week position flags index 2 only, not index 3.
                Regex rxCapital = new Regex("[A-Z]");
                var isWeekCharacter1Alpha = rxCapital.Match(serialNumberChars[2].ToString()).Success;
                var isWeekCharacter2Alpha = rxCapital.Match(serialNumberChars[3].ToString()).Success;
                if (isWeekCharacter1Alpha || isWeekCharacter2Alpha)
                {
                    defaultResult[2] = false;
                    return defaultResult;
                }

                if (!isWeekCharacter1Alpha || !isWeekCharacter2Alpha)
                {
                    // For example "07" parses to week 7 and passes, while "60" is outside 1 to 53;
                    // NumberStyles.None rejects signs and spaces, so a lowercase letter or other
                    // non-digit makes the parse fail and flags both week positions.
                    if (int.TryParse(serialNumberChars[2].ToString() + serialNumberChars[3].ToString(), NumberStyles.None, CultureInfo.InvariantCulture, out int week))
                    {
                        if (week < 1 || week > 53)
                        {
                            defaultResult[2] = false;
                            defaultResult[3] = false;
                            return defaultResult;
                        }
                    }
                    else
                    {
                        defaultResult[2] = false;
                        defaultResult[3] = false;
                        return defaultResult;
                    }
                }

                // Characters after the tenth are ignored; the sequence must be six digits giving
                // 1-999999, so "000000" fails.
                if (int.TryParse(serialNumber.Substring(4, 6), NumberStyles.None, CultureInfo.InvariantCulture, out int value))
                {
                    if(value < 1 || value > 999999)
                    {
                        defaultResult[4] = false;
                        defaultResult[5] = false;
                        defaultResult[6] = false;
                        defaultResult[7] = false;
                        defaultResult[8] = false;
                        defaultResult[9] = false;
                        return defaultResult;
                    }
                }
                else
                {
                    defaultResult[4] = false;
                    defaultResult[5] = false;
                    defaultResult[6] = false;
                    defaultResult[7] = false;
                    defaultResult[8] = false;
                    defaultResult[9] = false;
                    return defaultResult;
                }
            }
            else
            {
                defaultResult = Enumerable.Repeat(false, 10).ToList();
                return defaultResult;
            }

            // Reached only when every check passed, so all ten flags stay true.
            return defaultResult;
        }
    }
}
