/*
 * Checks that a head serial number survives packing into the two-uint form and unpacking back to
 * text. It also checks that the validator returns flags read by character position, which
 * FailingPositions turns into the indexes that failed.
 */
using System.Linq;
using V5.Common.Helpers;
using Xunit;

namespace Backend.Tests
{
    public class HeadSerialNumberTests
    {
        [Fact]
        public void TextSurvivesTheRoundTripThroughTwoUints()
        {
            SerialNumberAsUints uints = HeadSerialNumberConverter.ConvertStringHeadSerialNumberToUintsArray("K253Z0009A");

            // A non-zero Serial1 shows the text was actually packed, not merely echoed back by the
            // reverse conversion.
            Assert.NotEqual(0u, uints.Serial1);
            Assert.Equal("K253Z0009A", HeadSerialNumberConverter.ConvertUintsHeadSerialNumberToString(uints));
        }

        [Fact]
        public void ValidationFlagsTheFailingPositions()
        {
            Assert.All(HeadSerialNumberValidationHelper.IsValid("A107000123"), Assert.True);
            Assert.Empty(HeadSerialNumberValidationHelper.IsValid(""));
            // A too-short string is expected to fail on every flag, while an empty string yields
            // no flags at all.
            Assert.All(HeadSerialNumberValidationHelper.IsValid("A1070"), Assert.False);
            Assert.Equal(new[] { 0 }, FailingPositions("Z107000123"));
            Assert.Equal(new[] { 2, 3 }, FailingPositions("A154000123"));
            Assert.Equal(new[] { 4, 5, 6, 7, 8, 9 }, FailingPositions("A107000000"));
            // Blanks and signs are not digits.
            Assert.Equal(new[] { 2, 3 }, FailingPositions("A1+7000123"));
            Assert.Equal(new[] { 4, 5, 6, 7, 8, 9 }, FailingPositions("A107 00123"));
        }

        /// <summary>
        /// Collects the indexes whose flag is false, in ascending order, so a case names exactly
        /// which characters were rejected; for example, Z107000123 gives [0].
        /// </summary>
        private static int[] FailingPositions(string serialNumber)
        {
            var flags = HeadSerialNumberValidationHelper.IsValid(serialNumber);
            return Enumerable.Range(0, flags.Count).Where(i => !flags[i]).ToArray();
        }
    }
}
