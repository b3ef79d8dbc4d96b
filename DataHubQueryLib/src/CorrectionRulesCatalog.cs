using DataHubQueryLib.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace DataHubQueryLib
{
    /// <summary>
    /// Collects one instance of every class in this assembly that implements ICorrectionRule.
    /// </summary>
    public class CorrectionRulesCatalog
    {
        /// <summary>
        /// Filled once in the constructor; the same list instance is handed to every caller.
        /// </summary>
        private List<ICorrectionRule> AllCorrectionRules { get; set; }

        /// <summary>
        ///     constructor of the catalog class
        ///     finds all correction rules which inherit from the interface (in this assembly)
        /// </summary> 
        public CorrectionRulesCatalog()
        {
            // create a list of the correction rules
            AllCorrectionRules = new List<ICorrectionRule>();
            // go through all types of assembly
            foreach (Type t in Assembly.GetExecutingAssembly().GetTypes())
            {
                // find the right type
                if (t.IsClass && typeof(ICorrectionRule).IsAssignableFrom(t))
                {
                    // only if a class that implements ICorrectionRule, save it in list of all rules
                    AllCorrectionRules.Add((ICorrectionRule)Activator.CreateInstance(t));
                }
            }
        }

        /// <summary>
        /// Returns a list of all available correction rules
        /// </summary>
        /// <returns>List of ICorrectionRule</returns>
        public List<ICorrectionRule> GetCorrectionRules()
        {
            // Returns the live list, so a caller that adds or removes items changes what every
            // later caller sees.
            return AllCorrectionRules;
        }
    }
}
