/*
 * Collects one instance of every class in this assembly implementing IPostProcessingRule, for
 * CharacteristicPostProcessor to run. Each such class needs a public parameterless constructor and
 * must not be abstract, or the constructor throws.
 */
using DataHubQueryLib.Interfaces;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace DataHubQueryLib
{
    public class PostProcessingRulesCatalog
    {
        private List<IPostProcessingRule> AllPostProcessingRules { get; set; }

        public PostProcessingRulesCatalog()
        {
            AllPostProcessingRules = new List<IPostProcessingRule>();

            Assembly asm = Assembly.GetExecutingAssembly();
            foreach (Type t in asm.GetTypes())
            {
                if (t.IsClass && (typeof(IPostProcessingRule).IsAssignableFrom(t)))
                {
                    AllPostProcessingRules.Add((IPostProcessingRule)Activator.CreateInstance(t));
                }
            }
        }

        public List<IPostProcessingRule> GetPostProcessingRules()
        {
            // Returns the catalog's own list, so every caller works with the same rule instances.
            return AllPostProcessingRules;
        }
    }
}
