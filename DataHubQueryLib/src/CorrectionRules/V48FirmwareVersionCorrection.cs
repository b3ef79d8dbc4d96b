/*
 * Correction rule that sets the software-version entry to F48 in both Value and ValueDescription.
 * It does this when the first characteristic whose upper-cased name ends with the frequency suffix
 * has the value MSF. With no such frequency entry, or no software-version entry, the list is left
 * unchanged. It names no dependencies.
 */
using System.Collections.Generic;
using System.Linq;
using DataHubCommon.Model;
using DataHubQueryLib.Model;
using DataHubQueryLib.Interfaces;

namespace DataHubQueryLib.CorrectionRules
{
    public class V48FirmwareVersionCorrection : DataHubQueryLib.Interfaces.ICorrectionRule
    {
        public V48FirmwareVersionCorrection()
        {
        }

        public void Execute(List<Characteristic> chars, string poNumber)
        {
            bool msf = false;

            var freq = chars.Where(x => x.Name.ToUpper().EndsWith(CharacteristicConstants.CharacteristicSuffix_Frequency)).FirstOrDefault();
            // Upper-casing the value means msf and Msf also count as MSF.
            if (freq != null && freq.Value.ToUpper() == "MSF")
            {
                msf = true;
            }

            if (msf)
            {
                var fw = chars.Where(x => x.Name.ToUpper().EndsWith(CharacteristicConstants.CharacteristicSuffix_SoftwareVersion)).FirstOrDefault();
                if (fw != null)
                {
                    fw.Value = "F48";
                    fw.ValueDescription = "F48";
                }
            }
        }

        public List<string> GetDependencies()
        {
            return new List<string>();
        }
    }
}
