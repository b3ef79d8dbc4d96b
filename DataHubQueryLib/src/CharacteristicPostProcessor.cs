/*
 * Runs the post-processing rules from a PostProcessingRulesCatalog over a characteristic list once
 * the list has been built and pre-processed. PostProcessCharacteristics runs the rules in
 * dependency order: each pass executes the rules whose declared dependencies have already run, and
 * it records each executed rule by its full type name until every rule is recorded. Unlike the
 * other processors, each rule also receives the database context and the ball-size query object,
 * so rules can look up further data while they change the list.
 */
using DataHubQueryLib;
using DataHubQueryLib.Interfaces;
using BallSizeQueryLib;
using System.Collections.Generic;

namespace DataHubQueryLib
{
    public class CharacteristicPostProcessor
    {
        public PostProcessingRulesCatalog PostProcessingRulesCatalog { get; set; }

        public CharacteristicPostProcessor()
        {
            PostProcessingRulesCatalog = new PostProcessingRulesCatalog();
        }

        public void PostProcessCharacteristics(List<DataHubCommon.Model.Characteristic> chars, string poNumber, DataHubEntities db, BallSizeQueryInterface ballSizeQuery)
        {
            // The catalog holds one instance per rule class, so the count of distinct executed
            // type names reaches the rule count once all have run. Example: rules [P needs Q, Q]
            // run Q in pass one and P in pass two.
            List<IPostProcessingRule> rules = PostProcessingRulesCatalog.GetPostProcessingRules();

            List<string> executedPostProcessors = new List<string>();
            do
            {
                foreach (IPostProcessingRule r in rules)
                {
                    if (!executedPostProcessors.Contains(r.GetType().ToString()))
                    {
                        r.GetDependencies();
                        if (CheckDependenciesHaveBeenExecuted(r, executedPostProcessors))
                        {
                            r.Execute(chars, poNumber, db, ballSizeQuery);
                            executedPostProcessors.Add(r.GetType().ToString());
                        }
                    }
                }
            } while (executedPostProcessors.Count != rules.Count);
        }

        private bool CheckDependenciesHaveBeenExecuted(IPostProcessingRule r, List<string> executedPostProcessors)
        {
            List<string> allDependancies = r.GetDependencies();
            foreach (string s in allDependancies)
            {
                bool found = false;
                foreach (string p in executedPostProcessors)
                {
                    // Dependencies are compared case-insensitively as substrings of the executed
                    // names, so a bare class name matches its namespace-qualified type name.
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
