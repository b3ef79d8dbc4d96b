/*
 * Tests the board wrapper over a USB connection opened in each test's constructor and disposed
 * after it. Covers board texts, the missing-library result, EE parameter reads and writes by group
 * and name, by full name and by mode index, enum mappings, saving and restoring parameters, and
 * the reference phase calculator's state sequence and write-back. Expected numbers such as 170 for
 * the channel 1 reference phase are the values the connected board starts with.
 */
using System;
using System.Collections.Generic;
using System.IO;
using V5DSPDataWrapper;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// The board stand-in is one simulated board per process, and the library looks for itself in
    /// the working folder, so these tests run one at a time.
    /// </summary>
    [CollectionDefinition("Board", DisableParallelization = true)]
    public class BoardCollection
    {
    }

    /// <summary>
    /// Joins the Board collection, so these tests never run in parallel with each other.
    /// </summary>
    [Collection("Board")]
    public class BoardTests : IDisposable
    {
        /// <summary>
        /// Passed as the timeout argument to every EE read and write.
        /// </summary>
        private const uint Timeout = 500;
        /// <summary>
        /// A field initialiser, so every test gets its own connection.
        /// </summary>
        private readonly DSPInterface usb = new USBInterface();

        public BoardTests()
        {
            // Asserting here makes every test fail early if communications do not open.
            Assert.Equal(DSPInterface.InitiateCommsResult_t.Success, usb.InitiateComms());
        }

        public void Dispose()
        {
            // Closes the connection after each test so the next instance can connect.
            usb.Dispose();
        }

        /// <summary>
        /// Fails the test if the read does not succeed, so callers get only real values.
        /// </summary>
        private float ReadFloat(string fullName)
        {
            Assert.True(usb.EEParameterRead(fullName, out float value, Timeout));
            return value;
        }

        [Fact]
        public void InitiateCommsConnectsAndReadsTheBoardTexts()
        {
            Assert.True(usb.IsCommsConnectionOpen());
            Assert.Equal("A107000123", usb.GetBoardSerialNumberText());
            Assert.Equal("5.4.2.118", usb.GetBoardFirmwareVersionText());

            // A second interface type can also connect while the USB connection is open.
            using (var desktop = new DesktopInterface())
            {
                Assert.Equal(DSPInterface.InitiateCommsResult_t.Success, desktop.InitiateComms());
            }
        }

        [Fact]
        public void InitiateCommsWithoutTheLibraryGivesDLLMissing()
        {
            // An empty temporary folder is both the working directory and the only extra path, so
            // the library cannot be found and InitiateComms reports DLLMissing.
            string folder = Directory.CreateTempSubdirectory().FullName;
            string previous = Directory.GetCurrentDirectory();
            try
            {
                Directory.SetCurrentDirectory(folder);
                var missing = new USBInterface { AdditionalDLLPaths = new[] { folder } };
                Assert.Equal(DSPInterface.InitiateCommsResult_t.DLLMissing, missing.InitiateComms());
            }
            finally
            {
                // Restored before the delete so that the folder is no longer the working directory
                // when it is removed.
                Directory.SetCurrentDirectory(previous);
                Directory.Delete(folder);
            }
        }

        [Fact]
        public void EEParametersAreWrittenAndReadByNameAndByModeIndexedFullName()
        {
            Assert.True(usb.EEParameterWrite("Head Parameters", "Aperture Width", 650f, Timeout));
            Assert.True(usb.EEParameterRead("Head Parameters", "Aperture Width", out float width, Timeout));
            Assert.Equal(650f, width);

            // Mode is set to 5 first, so "[<mode>]" in the next full name resolves to index 5.
            // Mode 3 keeps its starting value of 170. Spaces around "/" are optional.
            Assert.True(usb.EEParameterWrite("Product Data", "Mode", 5u, Timeout));
            Assert.True(usb.EEParameterWrite("Reference Phases / Channel 1[<mode>]", 12.5f, Timeout));
            Assert.True(usb.EEParameterRead("Reference Phases", "Channel 1", 5, out float phase, Timeout));
            Assert.Equal(12.5f, phase);
            Assert.Equal(170f, ReadFloat("Reference Phases/Channel 1[3]"));

            // An unknown parameter is reported as not valid, its read fails, and the out value is
            // 0.
            Assert.False(usb.IsEEParameterValid("Head Parameters / Aperture Depth"));
            Assert.False(usb.EEParameterRead("Head Parameters / Aperture Depth", out float missing, Timeout));
            Assert.Equal(0f, missing);
        }

        [Fact]
        public void EnumParameterMapsNamesTextsValuesAndIndices()
        {
            // Expected mappings: the name HEAD_RB has value 1, the text RZ is at index 2, index 3
            // holds HEAD_RC, and value 0 reads as R. An unknown name gives false and 0.
            var headType = new EnumParameter(usb, "Head Parameters / Head Type");

            Assert.True(headType.Valid);
            Assert.True(headType.NameToValue("HEAD_RB", out int value));
            Assert.Equal(1, value);
            Assert.True(headType.TextToIndex("RZ", out uint index));
            Assert.Equal(2u, index);
            Assert.True(headType.IndexToName(3, out string name));
            Assert.Equal("HEAD_RC", name);
            Assert.True(headType.ValueToText(0, out string text));
            Assert.Equal("R", text);

            Assert.False(headType.NameToValue("HEAD_RX", out int unknown));
            Assert.Equal(0, unknown);
            Assert.False(new EnumParameter(usb, "Head Parameters / Aperture Depth").Valid);
        }

        [Fact]
        public void ParameterSaverPutsTheSavedValuesBackAndSkipsInvalidParameters()
        {
            // The list mixes one full name with bare names. After Save, the writes change three
            // values, and Restore must bring back 30, 1.5 and 0.
            var saver = new ParameterSaver(usb, new[] { "Mode Independent Data / Speed Setting", "Speed", "Speed Scale", "Speed Limit" });
            Assert.True(saver.Save());

            Assert.True(usb.EEParameterWrite("Mode Independent Data / Speed Setting", 1f, Timeout));
            Assert.True(usb.EEParameterWrite("Product Data / Speed", 40.0, Timeout));
            Assert.True(usb.EEParameterWrite("Mode Independent Data / Speed Scale", 1.0, Timeout));

            Assert.True(saver.Restore());
            Assert.Equal(30f, ReadFloat("Speed"));
            Assert.Equal(1.5f, ReadFloat("Speed Scale"));
            Assert.True(usb.EEParameterRead("Mode Independent Data / Speed Setting", out uint setting, Timeout));
            Assert.Equal(0u, setting);
        }

        [Fact]
        public void ReferencePhaseCalculatorFollowsTheCaptureAndWritesTheNewPhase()
        {
            var calculator = new ReferencePhaseCalculator(usb) { Verbose = false };
            Assert.Equal(ReferencePhaseCalculator.SetupResultCode.Setup, calculator.Setup());

            var states = new List<ReferencePhaseCalculator.StateCode>();
            // Only State is read in this loop, yet it moves through the stages. Each change is
            // recorded, over at most 50 reads, until Complete appears.
            for (int i = 0; i < 50 && !states.Contains(ReferencePhaseCalculator.StateCode.Complete); i++)
            {
                var state = calculator.State;
                if (states.Count == 0 || states[states.Count - 1] != state)
                {
                    states.Add(state);
                }
            }
            Assert.Equal(new[]
            {
                ReferencePhaseCalculator.StateCode.Settling,
                ReferencePhaseCalculator.StateCode.Waiting,
                ReferencePhaseCalculator.StateCode.Processing,
                ReferencePhaseCalculator.StateCode.Complete,
            }, states);

            var results = calculator.Calculate(true);
            Assert.Equal(ReferencePhaseCalculator.CalculationResultCode.Success, results[0]);
            // Only channel 1 is active, so channel 2 reports ChannelInactive.
            Assert.Equal(ReferencePhaseCalculator.CalculationResultCode.ChannelInactive, results[1]);
            // 170 + 25.5 = 195.5, wrapped into [-180, 180).
            Assert.Equal(-164.5, calculator.Results[0].newphase);
            Assert.Equal(-164.5f, ReadFloat("Reference Phases / Channel 1[<mode>]"));
        }

        [Fact]
        public void ReferencePhaseCalculatorRefusesALowQualityPhase()
        {
            // Sets channel 1's phase quality to 0.5 before the calculator exists. Calculate then
            // refuses the phase without any setup, and the reference stays at 170.
            Assert.True(usb.EEParameterWrite("Setup Results 2 / Phase Quality[0]", 0.5f, Timeout));
            var calculator = new ReferencePhaseCalculator(usb) { Verbose = false };

            var results = calculator.Calculate(true);

            Assert.Equal(ReferencePhaseCalculator.CalculationResultCode.PhaseQualityTooLow, results[0]);
            Assert.Equal(170f, ReadFloat("Reference Phases / Channel 1[<mode>]"));
        }
    }
}
