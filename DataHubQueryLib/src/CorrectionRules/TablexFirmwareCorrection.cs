/*
 * Correction rule for Tablex heads. When the first head-type entry has Value PH and a description
 * containing TABLEX, a software-version entry whose Value is F3 but whose ValueDescription is F4
 * has its Value changed to F4. It edits the list's entries in place.
 */
using System.Collections.Generic;
using System.Linq;
using DataHubCommon.Model;
using DataHubQueryLib.Model;
using DataHubQueryLib.Interfaces;

namespace DataHubQueryLib.CorrectionRules
{
    public class TablexFirmwareCorrection : DataHubQueryLib.Interfaces.ICorrectionRule
    {
        public TablexFirmwareCorrection()
        {
        }

        public void Execute(List<Characteristic> chars, string poNumber)
        {
            var headtype = chars.Where(x => x.Name.ToUpper().Contains(CharacteristicConstants.CharacteristicSuffix_HeadType)).FirstOrDefault();
            if (headtype != null && headtype.Value == "PH" && headtype.ValueDescription.ToUpper().Contains("TABLEX"))
            {
                // Head type is matched with Contains but software version with EndsWith, and only
                // the first match for each is used.
                var fw = chars.Where(x => x.Name.ToUpper().EndsWith(CharacteristicConstants.CharacteristicSuffix_SoftwareVersion)).FirstOrDefault();
                if (fw != null && fw.Value == "F3" && fw.ValueDescription == "F4")
                {
                    fw.Value = "F4";
                }
            }
        }

        public List<string> GetDependencies()
        {
            // Names SpecialMDHeadTypeCorrection, the rule that can add the head-type entry this
            // rule reads.
            return new List<string>() { "SpecialMDHeadTypeCorrection" };
        }
    }
}
