/*
 * Runs every correction rule from a CorrectionRulesCatalog over one production order's
 * characteristic list, in an order that respects each rule's declared dependencies.
 * CorrectCharacteristics makes repeated passes over the rules. In each pass it runs any rule that
 * has not run yet and whose dependencies CheckDependenciesHaveBeenExecuted finds among the
 * recorded names, then records that rule by its full type name. Rules change the list passed in,
 * so the caller sees the corrected characteristics.
 */
using DataHubQueryLib;
using DataHubQueryLib.Interfaces;
using System.Collections.Generic;

namespace DataHubQueryLib
{
    public class CharacteristicCorrector
    {
        public CorrectionRulesCatalog CorrectionRulesCatalog { get; set; }

        public CharacteristicCorrector()
        {
            CorrectionRulesCatalog = new CorrectionRulesCatalog();
        }

        public void CorrectCharacteristics(List<DataHubCommon.Model.Characteristic> chars, string poNumber)
        {
            // Worked order: with rules [B, A] where B depends on A, pass one skips B and runs A,
            // pass two runs B, and the loop ends because two names equal two rules. An empty rule
            // list ends after one empty pass.
            List<ICorrectionRule> rules = CorrectionRulesCatalog.GetCorrectionRules();

            List<string> executedCorrections = new List<string>();
            do
            {
                foreach (ICorrectionRule r in rules)
                {
                    if (!executedCorrections.Contains(r.GetType().ToString()))
                    {
                        r.GetDependencies();
                        if (CheckDependenciesHaveBeenExecuted(r, executedCorrections))
                        {
                            r.Execute(chars, poNumber);
                            executedCorrections.Add(r.GetType().ToString());
                        }
                    }
                }
            } while (executedCorrections.Count != rules.Count);
        }

        private bool CheckDependenciesHaveBeenExecuted(ICorrectionRule r, List<string> executedCorrections)
        {
            List<string> allDependancies = r.GetDependencies();
            foreach (string s in allDependancies)
            {
                bool found = false;
                foreach (string p in executedCorrections)
                {
                    // A dependency is met when it appears, ignoring case, anywhere inside a
                    // recorded full type name, so a short class name matches its
                    // namespace-qualified form.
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
