/*
 * Execute looks for a characteristic whose upper-cased name ends in the head-type suffix and whose
 * upper-cased value is JPN, and holds the answer in a local flag. It returns without changing any
 * characteristic, and GetDependencies returns a new empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataHubCommon.Model;
using DataHubQueryLib.Interfaces;
using DataHubQueryLib.Model;

namespace DataHubQueryLib.CorrectionRules
{
    public class JPNFirmwareCorrection : ICorrectionRule
    {
        public void Execute(List<Characteristic> chars, string poNumber)
        {
            bool isJpn = false;
            if (chars.Where(x => x.Name.ToUpper().EndsWith(CharacteristicConstants.CharacteristicSuffix_HeadType) && x.Value.ToUpper().Equals("JPN")).FirstOrDefault()!=null)
            {
                isJpn = true;
            }
        }     

        public List<string> GetDependencies()
        {
            return new List<string>();
        }
    }
}
