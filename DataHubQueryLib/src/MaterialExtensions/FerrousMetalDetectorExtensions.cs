/*
 * Adds two custom characteristics, a frequency count of 1 and a frequency text of 0, for two
 * material numbers. Each name is the Custom prefix joined to a suffix, yielding
 * CUSTOM_NUMBER_OF_FREQUENCIES and CUSTOM_FREQUENCY_TEXT. These are equal to the matching
 * CharacteristicsID values and to the names used by the fixed materials. Fresh lists are returned
 * on every call.
 */
using DataHubCommon.Model;
using DataHubQueryLib.Interfaces;
using DataHubQueryLib.Model;
using System.Collections.Generic;

namespace DataHubQueryLib.MaterialExtensions
{
    public class FerrousMetalDetectorExtensions : IMaterialExtension
    {
        public List<string> MaterialNumbers
        {
            get
            {
                // Both numbers receive the same two entries, and the entries match
                // CompactFerrousMetalDetectorExtensions one by one.
                return new List<string> { "28015466", "28019114" };
            }
        }

        public List<Characteristic> GetCharacteristics()
        {
            return new List<Characteristic>
            {
                new Characteristic()
                {
                    // The prefix and suffix are joined at this point rather than read from
                    // CharacteristicsID_NumberOfFrequencies, and the resulting string is
                    // identical.
                    Name = CharacteristicConstants.CharacteristicPrefix_Custom + CharacteristicConstants.CharacteristicSuffix_NumberOfFrequencies,
                    Description = "Number of Frequencies",
                    Value = "1",
                    ValueDescription = "1"
                },
                new Characteristic()
                {
                    Name = CharacteristicConstants.CharacteristicPrefix_Custom + CharacteristicConstants.CharacteristicSuffix_FrequencyText,
                    Description = "Frequency Text",
                    Value = "0",
                    ValueDescription = "0"
                },
            };
        }
    }
}
