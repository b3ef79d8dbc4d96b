/*
 * Adds a Platform entry when none exists. It keeps only the _SW_ entry with the highest name and
 * renames it to Platform. For F5 it splits that entry into F5D or F5S by the FrequencyText that
 * FrequencyNormalisation produces. With no _SW_ entries it falls back to the _VERS_01 value to
 * insert an F4 or F3 platform at the front. An existing Platform entry leaves the list untouched.
 */
using DataHubCommon.Model;
using DataHubQueryLib;
using DataHubQueryLib.Interfaces;
using DataHubQueryLib.Model;
using System.Collections.Generic;
using System.Linq;

namespace DataHubQueryLib.NormalisationRules
{
    public class PlatformTypeNormalisation : INormalisationRule
    {
        public void Execute(List<Characteristic> chars, string poNumber)
        {
            Characteristic platform = chars.Where(x => x.Name.ToUpper().Equals(CharacteristicConstants.CharacteristicsID_Platform)).FirstOrDefault();

            if (platform == null)
            {
                // The query runs again for FirstOrDefault and for the foreach; sorting reads all
                // matches before yielding any, so removing from chars inside the loop does not
                // break the enumeration.
                IOrderedEnumerable<Characteristic> softwareChars = chars.Where(x => x.Name.ToUpper().Contains("_SW_")).OrderByDescending(x => x, new SoftwareCharacteristicComparer());//and order them newest to oldest

                Characteristic mostRecentSoftwareChar = softwareChars.FirstOrDefault();

                foreach (Characteristic swChar in softwareChars)
                {
                    if (swChar != mostRecentSoftwareChar)
                    {
                        chars.Remove(swChar);
                    }
                }

                if (mostRecentSoftwareChar != null)
                {
                    mostRecentSoftwareChar.Name = CharacteristicConstants.CharacteristicsID_Platform;
                    mostRecentSoftwareChar.Description = "Platform";

                    // F5 becomes F5D only when FrequencyText is exactly "DSF"; any other value
                    // gives F5S, and without a FrequencyText entry it stays F5.
                    if (mostRecentSoftwareChar.Value.ToUpper().Equals("F5"))
                    {
                        Characteristic freqChar = chars.Where(x => x.Name.ToUpper().Equals(CharacteristicConstants.CharacteristicsID_FrequencyText)).FirstOrDefault();
                        if (freqChar != null)
                        {
                            if (freqChar.Value == "DSF")
                            {
                                mostRecentSoftwareChar.Value = "F5D";
                                mostRecentSoftwareChar.ValueDescription = "F5D";
                            }
                            else
                            {
                                mostRecentSoftwareChar.Value = "F5S";
                                mostRecentSoftwareChar.ValueDescription = "F5S";
                            }
                        }
                    }
                }
                else
                {
                    Characteristic vers = chars.Where(x => x.Name.ToUpper().EndsWith("_VERS_01")).FirstOrDefault();
                    if (vers != null)
                    {
                        // Checks are case-insensitive and run in order, so a value containing both
                        // PRO and SIG gives F4. ST must be the whole value, while PRO and PRE may
                        // appear anywhere in it; other values add no platform.
                        if (vers.Value.ToUpper().Contains("PRO") || vers.Value.ToUpper().Contains("PRE") || vers.Value.ToUpper().Equals("ST"))
                        {
                            Characteristic platformChar = new Characteristic();
                            platformChar.Name = CharacteristicConstants.CharacteristicsID_Platform;
                            platformChar.Description = "Platform";
                            platformChar.Value = "F4";
                            platformChar.ValueDescription = "F4";

                            chars.Insert(0, platformChar);
                        }
                        else if (vers.Value.ToUpper().Contains("SIG"))
                        {
                            Characteristic platformChar = new Characteristic();
                            platformChar.Name = CharacteristicConstants.CharacteristicsID_Platform;
                            platformChar.Description = "Platform";
                            platformChar.Value = "F3";
                            platformChar.ValueDescription = "F3";

                            chars.Insert(0, platformChar);
                        }
                    }
                }
            }
        }

        public List<string> GetDependencies()
        {
            // Lists FrequencyNormalisation because the F5 split reads the FrequencyText entry that
            // rule creates.
            return new List<string>
            {
                "FrequencyNormalisation"
            };
        }
    }

    /// <summary>
    /// Comparer to compare two characteristics by name - used for ordering software characteristics.
    /// The string comparison here will ensure the names with dates that come later are higher
    /// E.g 4178600_SW_GEN_02 will be greater than 4178600_SW_GEN_01
    /// </summary>
    internal class SoftwareCharacteristicComparer : IComparer<Characteristic>
    {
        /// <summary>
        /// Compares whole names with the culture-sensitive string.Compare, so a different prefix
        /// decides before the numeric suffix, and a null name sorts before any other.
        /// </summary>
        public int Compare(Characteristic a, Characteristic b)
        {
            return string.Compare(a.Name, b.Name);
        }
    }
}
