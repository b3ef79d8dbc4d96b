/*
 * Tests the ball-size lookup by building head descriptions and comparing the returned full and
 * boost sizes and sensitivities with the expected table rows. Covers V3 and V4 heads (with and
 * without E drive), the fixed V45 frequencies, pharma heads, parsing under a comma-decimal
 * culture, and the messages for missing data.
 */
using System.Globalization;
using System.Linq;
using BallSizeQueryLib;
using BallSizeQueryLib.Model;
using Xunit;

namespace Backend.Tests
{
    public class BallSizeUtilityTests
    {
        public BallSizeUtilityTests()
        {
            // xUnit creates a new instance for each test, so the tables are loaded before every
            // test.
            BallSizeUtility.Initialise();
        }

        private static HeadDescription Head(string type, string software, int frequency)
        {
            // Aperture is fixed at 300 by 150, so only type, software version and frequency vary
            // between cases.
            return new HeadDescription { HeadTypeCode = type, HeadSoftwareVersion = software, Frequency1 = frequency, ApertureWidth = 300, ApertureHeight = 150 };
        }

        private static void AssertSizes(BallSizeInfo info, double full, double fullSens, double boost, double boostSens)
        {
            // When no value is found, the reason text becomes the assertion's failure message.
            Assert.True(info.HasValue, info.NoValueReason);
            // Comparing tuples gives one assertion that shows all four numbers when it fails.
            Assert.Equal((full, fullSens, boost, boostSens), (info.FullSize, info.FullSensitivity, info.BoostSize, info.BoostSensitivity));
        }

        [Fact]
        public void V3HeadLooksUpFullAndBoostInTheV3Table()
        {
            // Fe ball 1.5: boost 1.8 -> row 2.0, full 1.8 / 0.87 = 2.07 -> row 2.5.
            AssertSizes(BallSizeUtility.GetV3V4Info(Head("A", "V3", 300)).Single(), 2.4, 80, 1.9, 75);
        }

        [Fact]
        public void TablesReadTheSameUnderACommaDecimalCulture()
        {
            var culture = CultureInfo.CurrentCulture;
            // de-DE writes decimals with a comma. Re-initialising under it checks that the tables
            // do not depend on culture, and finally restores the culture for other tests.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                BallSizeUtility.Initialise();
                AssertSizes(BallSizeUtility.GetV3V4Info(Head("A", "V3", 300)).Single(), 2.4, 80, 1.9, 75);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void V4HeadUsesTheV4TableAndEDriveStepsDown()
        {
            var head = Head("A", "V4", 300);
            AssertSizes(BallSizeUtility.GetV3V4Info(head).Single(), 2.3, 70, 1.8, 65);

            // With E drive every value drops one step: full 2.3 becomes 1.8, and boost 1.8 becomes
            // 1.3.
            head.HasEDrive = true;
            AssertSizes(BallSizeUtility.GetV3V4Info(head).Single(), 1.8, 65, 1.3, 60);
        }

        [Fact]
        public void V45HeadGivesTheSevenFixedFrequenciesWithoutBoost()
        {
            // Frequency 0 is passed because V45 heads report seven fixed frequencies of their own.
            var infos = BallSizeUtility.GetV45Info(Head("A", "V45", 0));

            Assert.Equal(new[] { 25, 100, 200, 300, 400, 600, 800 }, infos.Select(i => i.ApplicableFrequency));
            Assert.All(infos, i => Assert.True(i.HasValue && !i.HasBoost));
            // 300 kHz: 1.5 * 1.2 * 1.075 = 1.935 -> row 2.0; 25 kHz: 3.0 * 1.3 * 1.075 = 4.19 -> row 5.0.
            Assert.Equal((2.0, 55.0), (infos[3].FullSize, infos[3].FullSensitivity));
            Assert.Equal((5.0, 80.0), (infos[0].FullSize, infos[0].FullSensitivity));
        }

        [Fact]
        public void PharmaHeadUsesStainlessBallAndTables()
        {
            // SS ball 2.0: boost 2.06 -> row 2.2, full 2.06 / 0.87 = 2.37 -> row 2.4.
            AssertSizes(BallSizeUtility.GetV3V4Info(Head("H", "V3", 300)).Single(), 2.5, 76, 2.3, 74);
        }

        [Fact]
        public void MissingDataGivesWarnings()
        {
            // A zero frequency gives a warning rather than a no-value reason. 900 has no table
            // data, V9 is unknown, and type H accepts only V3 here.
            Assert.Equal("No frequency value", BallSizeUtility.GetV3V4Info(Head("A", "V3", 0)).Single().WarningMessage);
            Assert.Equal("No data available for this head specification", BallSizeUtility.GetV3V4Info(Head("A", "V3", 900)).Single().NoValueReason);
            Assert.Equal("Unknown Version", BallSizeUtility.GetV3V4Info(Head("A", "V9", 300)).Single().NoValueReason);
            Assert.Equal("Unknown Version for Pharma", BallSizeUtility.GetV3V4Info(Head("H", "V4", 300)).Single().NoValueReason);
            Assert.False(BallSizeUtility.GetV3V4Info(Head("A", "V9", 300)).Single().HasValue);
        }
    }
}
