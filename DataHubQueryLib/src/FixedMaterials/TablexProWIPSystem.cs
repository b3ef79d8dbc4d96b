/*
 * Supplies one eight-entry characteristic set for three material numbers: an 800 kHz
 * single-frequency F4 platform with a PH Tablex head at version PRO, a 68 by 68 mm aperture and a
 * system test marked as required. The entries are the same, one by one, as those of
 * TablexProDTSystem; only the material numbers differ. Both members rebuild their lists on each
 * call.
 */
using DataHubCommon.Model;
using DataHubQueryLib.Interfaces;
using DataHubQueryLib.Model;
using System;
using System.Collections.Generic;

namespace DataHubQueryLib.FixedMaterials
{
    public class TablexProWIPSystem : IFixedMaterial
    {
        public List<string> MaterialNumbers
        {
            get
            {
                // These three numbers share the list below, and none of them appears in
                // TablexProDTSystem.
                return new List<string> { "28015497", "28019832", "28019669" };
            }
        }

        /// <summary>
        /// The PH head with Tablex description and the PRO version satisfy
        /// TablexFirmwareCorrection2's head and version checks. Its F3/F3 software-version test
        /// needs an _SW_01 entry that this set does not hold.
        /// </summary>
        public List<Characteristic> GetCharacteristics()
        {
            return new List<Characteristic>
            {
                new Characteristic()
                {
                    // The frequency text 800 and the count 1 describe the same single frequency.
                    Name = CharacteristicConstants.CharacteristicsID_FrequencyText,
                    Description = "Frequency Text",
                    Value = "800",
                    ValueDescription = "800kHz"
                },
                new Characteristic()
                {
                    Name = CharacteristicConstants.CharacteristicsID_NumberOfFrequencies,
                    Description = "Number of Frequencies",
                    Value = "1",
                    ValueDescription = "1"
                },
                new Characteristic()
                {
                    Name = CharacteristicConstants.CharacteristicsID_Platform,
                    Description = "Platform",
                    Value = "F4",
                    ValueDescription = "F4"
                },
                new Characteristic()
                {
                    Name = CharacteristicConstants.CharacteristicsID_HeadType,
                    Description = "Type",
                    Value = "PH",
                    ValueDescription = "Tablex"
                },
                new Characteristic()
                {
                    Name = CharacteristicConstants.CharacteristicsID_Version,
                    Description = "Version",
                    Value = "PRO",
                    ValueDescription = "Profile"
                },
                new Characteristic()
                {
                    Name = CharacteristicConstants.CharacteristicsID_ApertureWidth,
                    Description = "Aperture Width",
                    Value = "68",
                    ValueDescription = "68 mm"
                },
                new Characteristic()
                {
                    Name = CharacteristicConstants.CharacteristicsID_ApertureHeight,
                    Description = "Aperture Height",
                    Value = "68",
                    ValueDescription = "68 mm"
                },
                new Characteristic()
                {
                    Name = CharacteristicConstants.CharacteristicsID_SystemTestRequired,
                    Description = "System Test Required",
                    Value = "Y",
                    ValueDescription = "Yes"
                }
            };
        }
    }
}
