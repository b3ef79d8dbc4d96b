/*
 * Adds one characteristic, marking a system test as required with Y and Yes, for a single material
 * number. Its name comes from CharacteristicsID_SystemTestRequired, which gives
 * CUSTOM_SYSTEM_TEST_REQUIRED. Each call returns a new list.
 */
using DataHubCommon.Model;
using DataHubQueryLib.Interfaces;
using DataHubQueryLib.Model;
using System.Collections.Generic;

namespace DataHubQueryLib.MaterialExtensions
{
    public class HDSMetalDetectorExtensions : IMaterialExtension
    {
        public List<string> MaterialNumbers
        {
            get
            {
                return new List<string> { "28015476" };
            }
        }

        public List<Characteristic> GetCharacteristics()
        {
            return new List<Characteristic>
            {
                new Characteristic()
                {
                    // The same name and value appear in both Tablex fixed-material sets.
                    Name = CharacteristicConstants.CharacteristicsID_SystemTestRequired,
                    Description = "System Test Required",
                    Value = "Y",
                    ValueDescription = "Yes"
                }
            };
        }
    }
}
