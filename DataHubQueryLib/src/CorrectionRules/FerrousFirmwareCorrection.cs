/*
 * Forces the software version to F2 when the list holds a characteristic whose value is R and
 * whose description is FERROUS, both compared case-insensitively. Execute edits the matched
 * Characteristic object in place. Only the first entry whose name ends in the software-version
 * suffix is changed, and GetDependencies names no other rules.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataHubCommon.Model;
using DataHubQueryLib.Interfaces;
using DataHubQueryLib.Model;

namespace DataHubQueryLib.CorrectionRules
{
    public class FerrousFirmwareCorrection : ICorrectionRule
    {
        public void Execute(List<Characteristic> chars, string poNumber)
        {
            bool isFerrous = false;
            // Value and ValueDescription are upper-cased for each entry scanned. A null in either
            // field, on any entry reached before the first match, throws.
            if (chars.Where(x => x.ValueDescription.ToUpper().Equals("FERROUS") && x.Value.ToUpper().Equals("R")).FirstOrDefault() != null) 
            {
                isFerrous = true;
            }
            if (isFerrous)
            {
                //Software Version
                Characteristic softwareVersion = chars.Where(x => x.Name.ToUpper().EndsWith(CharacteristicConstants.CharacteristicSuffix_SoftwareVersion)).FirstOrDefault();
                if (softwareVersion != null)
                {
                    softwareVersion.Value = "F2";
                    softwareVersion.ValueDescription = "F2";
                }
            }
        }

        public List<string> GetDependencies()
        {
            return new List<string>();
        }
    }
}
