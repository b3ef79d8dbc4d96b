/*
 * Applies every normalisation rule from a NormalisationRulesCatalog to one production order's
 * characteristics, after correction has run. Each rule declares the rules it depends on.
 * NormaliseCharacteristics keeps looping over the rule list, running each rule once its
 * dependencies are recorded as done and then recording the rule under its full type name.
 * CheckDependenciesHaveBeenExecuted compares the declared dependencies with those names. The list
 * is modified in place.
 */
using DataHubQueryLib;
using DataHubQueryLib.Interfaces;
using System.Collections.Generic;

namespace DataHubQueryLib
{
    public class CharacteristicNormaliser
    {
        public NormalisationRulesCatalog NormalisationRulesCatalog { get; set; }

        public CharacteristicNormaliser()
        {
            NormalisationRulesCatalog = new NormalisationRulesCatalog();
        }

        public void NormaliseCharacteristics(List<DataHubCommon.Model.Characteristic> chars, string poNumber)
        {
            // Rules run in catalog order within a pass, and one that is not ready waits for a
            // later pass. Example: rules [X needs Y, Y] take two passes. An empty catalog finishes
            // at once because zero executed equals zero rules.
            List<INormalisationRule> rules = NormalisationRulesCatalog.GetNormalisationRules();

            List<string> executedNormalisations = new List<string>();
            do
            {
                foreach (INormalisationRule r in rules)
                {
                    if (!executedNormalisations.Contains(r.GetType().ToString()))
                    {
                        r.GetDependencies();
                        if (CheckDependenciesHaveBeenExecuted(r, executedNormalisations))
                        {
                            r.Execute(chars, poNumber);
                            executedNormalisations.Add(r.GetType().ToString());
                        }
                    }
                }
            } while (executedNormalisations.Count != rules.Count);
        }

        private bool CheckDependenciesHaveBeenExecuted(INormalisationRule r, List<string> executedNormalisations)
        {
            List<string> allDependancies = r.GetDependencies();
            foreach (string s in allDependancies)
            {
                bool found = false;
                foreach (string p in executedNormalisations)
                {
                    // The match is a case-insensitive substring test against the executed type
                    // names, so "Y" is satisfied by "DataHubQueryLib.Y".
                    if (p.ToUpper().Contains(s.ToUpper()))
                    {
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
