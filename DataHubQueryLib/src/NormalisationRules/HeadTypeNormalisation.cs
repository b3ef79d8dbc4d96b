/*
 * Rewrites the first characteristic whose name ends with the head-type suffix, turning
 * single-letter codes into distinct ones by reading their descriptions. The three checks run in
 * turn on the same object; each one produces a code the others don't test, so at most one of them
 * changes it.
 */
using DataHubCommon.Model;
using DataHubQueryLib;
using DataHubQueryLib.Interfaces;
using DataHubQueryLib.Model;
using System.Collections.Generic;
using System.Linq;

namespace DataHubQueryLib.NormalisationRules
{
    public class HeadTypeNormalisation : INormalisationRule
    {
        public void Execute(List<Characteristic> chars, string poNumber)
        {
            Characteristic headType = chars.Where(x => x.Name.ToUpper().EndsWith(CharacteristicConstants.CharacteristicSuffix_HeadType)).FirstOrDefault();

            if (headType != null)
            {
                NormaliseFerrousInFoil(headType);
                NormaliseCompactCombi(headType);
                NormaliseWelrenixCombi(headType);
            }
        }

        private void NormaliseWelrenixCombi(Characteristic c)
        {
            // Only the description changes; the value stays GC.
            if (c.Value == "GC")
            {
                c.ValueDescription = "Welrenix Combi";
            }
        }

        private void NormaliseCompactCombi(Characteristic c)
        {
            // A C whose description contains both words becomes CPT, and a C with neither word is
            // left as it is.
            if (c.Value == "C" && c.ValueDescription.ToUpper().Contains("COMPACT"))
            {
                c.Value = "CPT";
            }
            else if (c.Value == "C" && c.ValueDescription.ToUpper().Contains("COMBI"))
            {
                c.Value = "CMB";
            }
        }

        private void NormaliseFerrousInFoil(Characteristic c)
        {
            if (c.Value == "R" && c.ValueDescription.ToUpper().Contains("FERROUS"))
            {
                c.Value = "FIF";
                c.ValueDescription = "Ferrous in Foil";
            }
        }

        public List<string> GetDependencies()
        {
            return new List<string>();
        }
    }
}
