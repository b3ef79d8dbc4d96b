using DataHubQueryLib.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace DataHubQueryLib
{
    /// <summary>
    /// Collects one instance of every class in this assembly that implements INormalisationRule.
    /// </summary>
    public class NormalisationRulesCatalog
    {
        /// <summary>
        /// Built once in the constructor; each rule class must have a public parameterless
        /// constructor or Activator.CreateInstance throws.
        /// </summary>
        private List<INormalisationRule> AllNormalisationRules { get; set; }

        /// <summary>
        ///     constructor of the catalog class
        ///     finds all normalisation rules which inherit from the interface (in this assembly)
        /// </summary> 
        public NormalisationRulesCatalog()
        {
            // create a list of the normalisation rules
            AllNormalisationRules = new List<INormalisationRule>();
            // go through all types of assembly
            foreach (Type t in Assembly.GetExecutingAssembly().GetTypes())
            {
                // find the right type
                if (t.IsClass && typeof(INormalisationRule).IsAssignableFrom(t))
                {
                    // only if a class that implements INormalisationRule, save it in list of all rules
                    AllNormalisationRules.Add((INormalisationRule)Activator.CreateInstance(t));
                }
            }
        }

        /// <summary>
        /// Returns a list of all available normalisation rules
        /// </summary>
        /// <returns>List of INormalisationRule</returns>
        public List<INormalisationRule> GetNormalisationRules()
        {
            // Returns the internal list itself, not a copy; order follows the order GetTypes
            // returns the types in.
            return AllNormalisationRules;
        }
    }
}
