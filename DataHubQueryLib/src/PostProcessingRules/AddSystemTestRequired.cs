/*
 * Ensures the list holds a system-test-required characteristic. When no entry's upper-cased name
 * equals the constant, one is added with value "N" and description "No". An existing entry is left
 * unchanged, and the rule has no prerequisites.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BallSizeQueryLib;
using DataHubCommon.Model;
using DataHubQueryLib.Interfaces;
using DataHubQueryLib.Model;

namespace DataHubQueryLib.PostProcessingRules
{
    public class AddSystemTestRequired : IPostProcessingRule
    {
        public void Execute(List<Characteristic> chars, string poNumber, DataHubEntities db, BallSizeQueryInterface ballSize)
        {
            var sysTestChar = chars.Where(x => x.Name.ToUpper().Equals(CharacteristicConstants.CharacteristicsID_SystemTestRequired)).FirstOrDefault();
            if (sysTestChar == null)
            {
                // The default is appended at the end of the list, where
                // AddNumberOfTestSamplesRequired can read it.
                chars.Add(new Characteristic()
                {
                    Name = CharacteristicConstants.CharacteristicsID_SystemTestRequired,
                    Description = "System Test Required",
                    Value = "N",
                    ValueDescription = "No"
                });
            }
        }

        public List<string> GetDependencies()
        {
            return new List<string>();
        }
    }
}
