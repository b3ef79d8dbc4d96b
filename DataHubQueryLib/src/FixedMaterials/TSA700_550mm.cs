/*
 * Supplies a fixed set of eight characteristics for one material number. The set describes a
 * ten-frequency F45T platform with a rectangular head, a 700 by 550 mm aperture and an SS304 case.
 * Both members create new lists on every call, so changes made by a caller stay local to that
 * call's result.
 */
using DataHubCommon.Model;
using DataHubQueryLib.Interfaces;
using DataHubQueryLib.Model;
using System;
using System.Collections.Generic;

namespace DataHubQueryLib.FixedMaterials
{
    public class TSA700_550mm : IFixedMaterial
    {
        public List<string> MaterialNumbers
        {
            get
            {
                // This is the only material number that resolves to this characteristic set.
                return new List<string> { "28019241" };
            }
        }

        /// <summary>
        /// The entries match the 1100 by 800 variant except for the aperture width and height. The
        /// head value R with description Rectangular does not meet FerrousFirmwareCorrection's
        /// FERROUS description test, and PROSEL is not a version that TablexFirmwareCorrection2
        /// accepts.
        /// </summary>
        public List<Characteristic> GetCharacteristics()
        {
            return new List<Characteristic>
            {
                new Characteristic()
                {
                    // The full ID CUSTOM_FREQUENCY_TEXT is used. Its ten slash-separated
                    // frequencies agree with the NumberOfFrequencies value of 10 set just below.
                    Name = CharacteristicConstants.CharacteristicsID_FrequencyText,
                    Description = "Frequency Text",
                    Value = "25/50/100/200/300/400/600/850/5/10",
                    ValueDescription = "25/50/100/200/300/400/600/850/5/10kHz"
                },
                new Characteristic()
                {
                    Name = CharacteristicConstants.CharacteristicsID_NumberOfFrequencies,
                    Description = "Number of Frequencies",
                    Value = "10",
                    ValueDescription = "10"
                },
                new Characteristic()
                {
                    Name = CharacteristicConstants.CharacteristicsID_Platform,
                    Description = "Platform",
                    Value = "F45T",
                    ValueDescription = "F45T"
                },
                new Characteristic()
                {
                    Name = CharacteristicConstants.CharacteristicsID_HeadType,
                    Description = "Type",
                    Value = "R",
                    ValueDescription = "Rectangular"
                },
                new Characteristic()
                {
                    Name = CharacteristicConstants.CharacteristicsID_Version,
                    Description = "Profile Select",
                    Value = "PROSEL",
                    ValueDescription = "No"
                },
                new Characteristic()
                {
                    Name = CharacteristicConstants.CharacteristicsID_ApertureWidth,
                    Description = "Aperture Width",
                    Value = "700",
                    ValueDescription = "700 mm"
                },
                new Characteristic()
                {
                    Name = CharacteristicConstants.CharacteristicsID_ApertureHeight,
                    Description = "Aperture Height",
                    Value = "550",
                    ValueDescription = "550 mm"
                },
                new Characteristic()
                {
                    Name = CharacteristicConstants.CharacteristicsID_Material,
                    Description = "Case Construction & Finish",
                    Value = "SS304",
                    ValueDescription = "SS304 Beadblast"
                },
            };
        }
    }
}
