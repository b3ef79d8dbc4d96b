/*
 * A normalisation rule whose Execute leaves the characteristic list unchanged and which declares
 * no dependencies by returning a new empty list; it also carries a fixed list of three
 * characteristic-name suffixes.
 */
using DataHubCommon.Model;
using DataHubQueryLib;
using DataHubQueryLib.Interfaces;
using System.Collections.Generic;

namespace DataHubQueryLib.NormalisationRules
{
    public class PrintRelevanceNormalisation : INormalisationRule
    {
        private List<string> lastRelevantCharacteristicNames = new List<string> {
                "_FATSGS_01",
                "_MANCD_01",
                "_MAN2_01"
        };

        /// <param name="chars">list of characteristics</param>
        /// <param name="poNumber">production order number - not used here</param>
        public void Execute(List<Characteristic> chars, string poNumber)
        {
        }

        public List<string> GetDependencies()
        {
            return new List<string>();
        }
    }
}
