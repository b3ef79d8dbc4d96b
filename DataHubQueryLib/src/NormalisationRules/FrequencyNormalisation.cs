/*
 * Replaces an order's raw frequency characteristics with a normalised FrequencyText entry and a
 * NumberOfFrequencies count, and for DSF frequencies also adds available-mode lists from
 * V5DsfModeHelper. Execute acts only when no FrequencyText exists yet. It takes the first _FREQ_
 * entry not marked numeric and swaps in a cleaned _FREQNS_01 value when the frequency is 999. It
 * turns separators into "/", derives the count, inserts the new entries just before the source
 * entry, then removes every _FREQ_ entry and any non-standard one. The list is edited in place, so
 * insert and removal order decides placement.
 */
using DataHubCommon.Model;
using DataHubQueryLib;
using DataHubQueryLib.Interfaces;
using DataHubQueryLib.Model;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DataHubQueryLib.NormalisationRules
{
    public class FrequencyNormalisation : INormalisationRule
    {
        public void Execute(List<Characteristic> chars, string poNumber)
        {
            // Names are upper-cased before comparing, so the constant matches only in upper case;
            // any existing FrequencyText means nothing is changed.
            List<Characteristic> freqTxtChars = chars.Where(x => x.Name.ToUpper().Equals(CharacteristicConstants.CharacteristicsID_FrequencyText)).ToList();
            if (freqTxtChars != null && freqTxtChars.Count == 0)
            {
                Characteristic ns_chr = null;
                // All _FREQ_ entries are collected up front and all of them are removed at the
                // end, including the numeric ones skipped below.
                List<Characteristic> freqChars = chars.Where(x => x.Name.ToUpper().Contains("_FREQ_")).ToList();
                foreach (Characteristic freqChar in freqChars)
                {
                    Characteristic c = freqChar;
                    if (!c.Description.Contains("(NUM)"))//OP-356 Do not include numeric frequency entries.
                    {
                        // A value of "83 kHz" becomes "83": the unit is dropped after
                        // upper-casing, so kHz in any letter case is removed.
                        string freqValue = c.Value.ToUpperInvariant().Replace("KHZ", "").Trim();

                        if (freqValue == "999")
                        {
                            // For 999 the value comes from the first entry ending _FREQNS_01
                            // instead; if none exists the value stays "999" and later counts as
                            // one frequency.
                            ns_chr = chars.Where(x => x.Name.ToUpper().EndsWith("_FREQNS_01")).FirstOrDefault(); //Get non standard
                            if (ns_chr != null)
                            {
                                // This reassigns c to the non-standard entry, so the new entries
                                // are inserted before it rather than before the _FREQ_ entry.
                                ConditionNonStandardFreqValue(out c, out freqValue, ns_chr);
                            }
                        }

                        // Comma, dot and underscore all become "/", so "50,100_150" becomes
                        // "50/100/150".
                        string[] delims = new string[] { ",", ".", "_" };
                        foreach (string delim in delims)
                        {
                            freqValue = freqValue.Replace(delim, "/");
                        }

                        Characteristic freqText = new Characteristic();
                        freqText.Name = CharacteristicConstants.CharacteristicsID_FrequencyText;
                        freqText.Description = "Frequency Text";
                        freqText.Value = freqValue;
                        freqText.ValueDescription = freqValue;

                        // Only the first _VERS_ entry is consulted; its value must start with M
                        // for the DSF branch.
                        Characteristic vChar = chars.Where(x => x.Name.ToUpper().Contains("_VERS_")).ToList().FirstOrDefault();

                        int freqs = 0;

                        // Without a "_VERS_" entry the frequency is not taken as DSF.
                        if (vChar != null && vChar.Value.ToUpper().StartsWith("M") && freqText.Value.ToUpper().Contains("DSF"))
                        {
                            // The DSF branch needs a _BASE_ entry: with none, FirstOrDefault
                            // returns null and reading Value throws. A base of "AL" counts 11
                            // modes, "PL" 7.
                            V5Line line = V5DsfModeHelper.GetLineFromCharacteristicValueString(chars.Where(x => x.Name.ToUpper().Contains("_BASE_")).ToList().FirstOrDefault().Value);
                            freqs = V5DsfModeHelper.GetNumberOfModesForLine(line);

                            string strAvailableModes = string.Join("/", V5DsfModeHelper.GetAvailableModesForLine(line));
                            Characteristic availableModes = new Characteristic()
                            {
                                Name = CharacteristicConstants.CharacteristicsID_AvailableModes,
                                Description = "Available Modes",
                                Value = strAvailableModes,
                                ValueDescription = strAvailableModes
                            };
                            // Each of the three entries is inserted at c's current index, so it
                            // lands just before c and after the ones already added:
                            // AvailableModes, channel 1, channel 2, then c.
                            int insertingIdx = chars.IndexOf(c);
                            chars.Insert(insertingIdx++, availableModes);

                            string strAvailableModesCh1 = string.Join("/", V5DsfModeHelper.GetAvailableModesForLineChannel1(line));
                            Characteristic availableModesCh1 = new Characteristic()
                            {
                                Name = CharacteristicConstants.CharacteristicsID_AvailableModes_Channel1,
                                Description = "Available Modes Channel 1",
                                Value = strAvailableModesCh1,
                                ValueDescription = strAvailableModesCh1
                            };
                            insertingIdx = chars.IndexOf(c);
                            chars.Insert(insertingIdx++, availableModesCh1);

                            string strAvailableModesCh2 = string.Join("/", V5DsfModeHelper.GetAvailableModesForLineChannel2(line));
                            Characteristic availableModesCh2 = new Characteristic()
                            {
                                Name = CharacteristicConstants.CharacteristicsID_AvailableModes_Channel2,
                                Description = "Available Modes Channel 2",
                                Value = strAvailableModesCh2,
                                ValueDescription = strAvailableModesCh2
                            };
                            insertingIdx = chars.IndexOf(c);
                            chars.Insert(insertingIdx++, availableModesCh2);
                        }
                        else if (freqText.Value.ToUpper().Contains("MSF"))
                        {
                            freqs = 10;
                        }
                        else
                        {
                            // Counts "/"-separated parts: "50/100/150" gives 3, and a value with
                            // no "/" gives 1.
                            freqs = freqText.Value.Split(new string[] { "/" }, System.StringSplitOptions.None).Length;
                        }

                        Characteristic freqs_chr = new Characteristic()
                        {
                            Name = CharacteristicConstants.CharacteristicsID_NumberOfFrequencies,
                            Description = "Number of Frequencies",
                            Value = freqs.ToString(),
                            ValueDescription = freqs.ToString()
                        };
                        // FrequencyText and the count go in just before c, after any mode entries,
                        // so for DSF the order is the three mode lists, FrequencyText,
                        // NumberOfFrequencies, then c.
                        int idx = chars.IndexOf(c);
                        chars.Insert(idx++, freqText);
                        chars.Insert(idx, freqs_chr);

                        foreach (Characteristic dch in freqChars)
                        {
                            chars.Remove(dch);
                        }

                        if (ns_chr != null)
                        {
                            chars.Remove(ns_chr); //Remove characteristic as it is no longer needed as freqencytext is the standard vallue
                        }

                        // Only the first non-numeric _FREQ_ entry is used; the loop stops here.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Strips kHz, splits on letters and the listed punctuation, drops blank pieces and joins
        /// the trimmed rest with "/": "83kHz, 300 kHz" gives "83/300". Spaces and "/" are not
        /// delimiters, so "50 100" stays as it is.
        /// </summary>
        private static void ConditionNonStandardFreqValue(out Characteristic characteristic, out string newValue, Characteristic nsResult)
        {
            characteristic = nsResult;
            newValue = characteristic.Value.ToUpperInvariant().Replace("KHZ", "").Trim();
            char[] delimiters = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ`£$%^&*()-_+=\\,.?<>".ToCharArray();
            List<string> newSplitArray = newValue.Split(delimiters, System.StringSplitOptions.RemoveEmptyEntries).Where(x => x.Trim() != string.Empty).ToList();
            StringBuilder sb = new StringBuilder();
            foreach (string s in newSplitArray)
            {
                if (sb.Length != 0)
                {
                    sb.Append("/");
                }
                sb.Append(s.Trim());
            }
            newValue = sb.ToString();
        }

        public List<string> GetDependencies()
        {
            return new List<string>();
        }
    }
}
