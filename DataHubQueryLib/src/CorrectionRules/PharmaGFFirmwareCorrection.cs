/*
 * Moves the software-version value from F3 to F4 for Pharma GF heads whose software-version
 * description already reads F4, and leaves that description as it is. Execute takes the first
 * characteristic whose name contains the head-type suffix. It requires a value of exactly PHGF,
 * which is case-sensitive, and a description containing PHARMA GF, which is case-insensitive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataHubCommon.Model;
using DataHubQueryLib.Interfaces;
using DataHubQueryLib.Model;

namespace DataHubQueryLib.CorrectionRules
{
    public class PharmaGFFirmwareCorrection : ICorrectionRule
    {
        public void Execute(List<Characteristic> chars, string poNumber)
        {
            Characteristic headTypeChar = chars.Where(x => x.Name.ToUpper().Contains(CharacteristicConstants.CharacteristicSuffix_HeadType)).FirstOrDefault();
            // The null check comes first, so a list with no head-type entry leaves Execute without
            // any change.
            if ((headTypeChar != null) && (headTypeChar.Value == "PHGF") && (headTypeChar.ValueDescription.ToUpper().Contains("PHARMA GF")))
            {
                //Software Version
                Characteristic softwareVersion = chars.Where(x => x.Name.ToUpper().EndsWith(CharacteristicConstants.CharacteristicSuffix_SoftwareVersion)).FirstOrDefault();
                if ((softwareVersion != null) && (softwareVersion.Value == "F3") && (softwareVersion.ValueDescription == "F4"))
                {
                    softwareVersion.Value = "F4";
                }
            }
        }

        public List<string> GetDependencies()
        {
            // Builds a fresh single-entry list holding the rule name SpecialMDHeadTypeCorrection
            // on each call, so a caller can change it without affecting later calls.
            return new List<string>() { "SpecialMDHeadTypeCorrection" };
        }
    }
}
