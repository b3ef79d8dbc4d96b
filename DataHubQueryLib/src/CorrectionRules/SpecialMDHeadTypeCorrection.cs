/*
 * Correction rule that adds a head-type characteristic when the list lacks one, deriving it from
 * the aperture type. Execute edits the caller's list in place, and GetDependencies returns an
 * empty list, so this rule names no other rule it depends on.
 */
using DataHubCommon.Model;
using DataHubQueryLib.Interfaces;
using DataHubQueryLib.Model;
using System.Collections.Generic;
using System.Linq;

namespace DataHubQueryLib.CorrectionRules
{
    public class SpecialMDHeadTypeCorrection : DataHubQueryLib.Interfaces.ICorrectionRule
    {
        public void Execute(List<Characteristic> chars, string poNumber)
        {
            // Any name that contains the head-type suffix, compared in upper case, counts as
            // present and ends the rule, so a second head type is never added.
            if (chars.Where(x => x.Name.ToUpper().Contains(CharacteristicConstants.CharacteristicSuffix_HeadType)).FirstOrDefault() != null)
            {
                return;
            }

            var aperturetype = chars.Where(x => x.Name.ToUpper().Contains(CharacteristicConstants.CharacteristicSuffix_ApertureType)).FirstOrDefault();
            if (aperturetype != null)
            {
                var headtype = new Characteristic();
                headtype.Name = CharacteristicConstants.CharacteristicsID_HeadType;
                headtype.Description = "Head Type";
                // Only REC maps to R and Rectangular; any other aperture type still produces a
                // head-type entry, but its Value and ValueDescription are not set here.
                if (aperturetype.Value == "REC")
                {
                    headtype.Value = "R";
                    headtype.ValueDescription = "Rectangular";
                }
                // Inserted at index 0 so that it comes before every existing entry.
                chars.Insert(0, headtype);
            }
        }
        public List<string> GetDependencies()
        {
            return new List<string>();
        }
    }
}
