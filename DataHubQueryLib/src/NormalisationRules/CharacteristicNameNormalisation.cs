using DataHubQueryLib.Interfaces;
using DataHubQueryLib.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using DataHubCommon.Model;
using BallSizeQueryLib;

namespace DataHubQueryLib.NormalisationRules
{
    /// <summary>
    /// Renames every non-custom characteristic to the product-independent prefix plus its last
    /// two underscore segments, for example "SU_TYPE_01" becomes prefix + "_TYPE_01".
    /// </summary>
    public class CharacteristicNameNormalisation : INormalisationRule
    {
        public void Execute(List<Characteristic> chars, string poNumber)
        {
            foreach (var x in chars)
            {
                var originalName = x.Name;
                if (!originalName.ToUpper().StartsWith(CharacteristicConstants.CharacteristicPrefix_Custom + "_"))
                {
                    int count = originalName.Where(x1 => x1 == '_').Count();
                    // A name with one underscore or none gives index 0, so the whole name follows
                    // the prefix.
                    var index = NthIndexOf(originalName, '_', count - 1);
                    var suffix = originalName.Substring(index);
                    x.Name = CharacteristicConstants.CharacteristicPrefix_ProductIndependent +  suffix;
                }
            }
        }

        /// <summary>
        /// Returns the zero-based index of the n-th occurrence of c, or -1 when there are fewer
        /// than n.
        /// </summary>
        public int NthIndexOf(string s, char c, int n)
        {
            int count = s.TakeWhile(x => (n -= (x == c ? 1 : 0)) > 0).Count();
            return count == s.Length ? -1 : count;
        }
        public List<string> GetDependencies()
        {
            // The system-test normalisation has to run before names are rewritten.
            return new List<string>() { "SystemTestNormalisation" };
        }
    }
}
