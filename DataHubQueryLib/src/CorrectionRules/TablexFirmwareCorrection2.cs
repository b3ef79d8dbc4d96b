/*
 * Rewrites the software version from F3/F3 to F4/F4 for Tablex heads whose version is PRO or PRE.
 * Execute takes the first characteristics whose names contain the head-type suffix and the version
 * suffix. It requires a head value of PH with a description containing TABLEX. It then checks the
 * software version and the version before rewriting both software fields in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataHubCommon.Model;
using DataHubQueryLib.Interfaces;
using DataHubQueryLib.Model;

namespace DataHubQueryLib.CorrectionRules
{
    public class TablexFirmwareCorrection2 : ICorrectionRule
    {
        public void Execute(List<Characteristic> chars, string poNumber)
        {
            // Contains is used here rather than EndsWith, so any name with _TYPE_01 anywhere
            // inside it matches, such as CHARACTERISTIC_TYPE_01, and the first such entry wins.
            Characteristic headTypeChar = chars.Where(x => x.Name.ToUpper().Contains(CharacteristicConstants.CharacteristicSuffix_HeadType)).FirstOrDefault();
            if (headTypeChar != null)
            {
                Characteristic versionChar = chars.Where(x => x.Name.ToUpper().Contains(CharacteristicConstants.CharacteristicSuffix_Version)).FirstOrDefault();
                if ((versionChar != null) && (headTypeChar.Value == "PH") && (headTypeChar.ValueDescription.ToUpper().Contains("TABLEX")))
                {
                    //Software Version
                    Characteristic softwareVersion = chars.Where(x => x.Name.ToUpper().EndsWith(CharacteristicConstants.CharacteristicSuffix_SoftwareVersion)).FirstOrDefault();
                    if ((softwareVersion != null) && (softwareVersion.Value == "F3") && (softwareVersion.ValueDescription == "F3"))
                    {
                        // This comparison is case-sensitive and exact: PRO and PRE qualify, but
                        // pro and the PROSEL value used by the TSA fixed materials do not.
                        if ((versionChar.Value == "PRO")|| (versionChar.Value == "PRE"))
                        {
                            softwareVersion.Value = "F4";
                            softwareVersion.ValueDescription = "F4";
                        }
                    }
                }
            }
        }

        public List<string> GetDependencies()
        {
            return new List<string>() { "SpecialMDHeadTypeCorrection" };
        }
    }
}
