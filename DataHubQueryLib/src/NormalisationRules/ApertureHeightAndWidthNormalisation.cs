/*
 * Normalises aperture dimensions in a characteristic list in place. Height is handled before
 * width. For each, the "_01" entry takes its value from the matching non-standard entry when it
 * holds the 999 marker, is renamed to a custom aperture name, and has its units and separators
 * stripped. All other standard and non-standard entries for that dimension are then dropped.
 * Finally a diameter entry is turned into separate height and width entries placed where it stood,
 * and every diameter entry is removed.
 */
using DataHubQueryLib.Interfaces;
using DataHubQueryLib.Model;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DataHubCommon.Model;
using BallSizeQueryLib;

namespace DataHubQueryLib.NormalisationRules
{
    public class ApertureHeightAndWidthNormalisation : INormalisationRule
    {
        /// <summary>
        /// Identifiers are matched as substrings of upper-cased names, so each pair selects entries
        /// such as "X_HEIGHT_01" alongside "X_HIGHNS_01".
        /// </summary>
        private const string standardHeightIdentifier = "HEIGHT";
        private const string nonStandardHeightIdentifier = "HIGHNS";
        private const string standardWidthIdentifier = "WIDTH";
        private const string nonStandardWidthIdentifier = "WIDNS";
        private const string diameterIdentifier = "DIAM";
        /// <summary>
        /// Marker that flags a standard dimension as non-standard; it is tested with Contains on
        /// the upper-cased value, so any value holding these three digits triggers the
        /// substitution.
        /// </summary>
        private const string nonStandardValue = "999";
        /// <summary>
        /// Height and width are renamed and cleaned first, so entries derived from a diameter
        /// afterwards are not touched by that pass. They are added even when aperture height or
        /// width entries already exist.
        /// </summary>
        public void Execute(List<Characteristic> chars, string poNumber)
        {
            CorrectNonStandardDimensions(chars, standardHeightIdentifier, nonStandardHeightIdentifier);
            CorrectNonStandardDimensions(chars, standardWidthIdentifier, nonStandardWidthIdentifier);
            NormaliseDiameterCharacteristic(chars);
        }

        /// <summary>
        /// Nothing changes unless a "_&lt;standard&gt;_01" entry exists.
        /// </summary>
        private static void CorrectNonStandardDimensions(List<Characteristic> chars, string standard, string nonStandard)
        {
            // Only the first matching name decides whether the correction runs; when none exists
            // the method does nothing, and non-standard entries are also kept.
            var standardCharacteristic = chars.Where(x => x.Name.ToUpper().Contains("_" + standard + "_01")).FirstOrDefault();
            if (standardCharacteristic != null)
            {
                if (standardCharacteristic.Value.ToUpper().Contains(nonStandardValue))
                {
                    var nonStandardCharacteristic = chars.Where(x => x.Name.ToUpper().Contains("_" + nonStandard + "_01")).FirstOrDefault();
                    if (nonStandardCharacteristic != null)
                    {
                        // Value and description are copied together so the display text follows
                        // the substituted value; with no non-standard entry the 999 value is kept
                        // as is.
                        standardCharacteristic.Value = nonStandardCharacteristic.Value;
                        standardCharacteristic.ValueDescription = nonStandardCharacteristic.ValueDescription;
                    }
                }

                // ToList takes a snapshot so entries can be removed from chars inside the loop.
                // Every name containing "_01" for this dimension is renamed, not only the one
                // found above, and other indices such as "_02" are removed.
                foreach (var x in chars.Where(x => x.Name.ToUpper().Contains("_" + standard + "_")).ToList())
                {
                    if (x.Name.ToUpper().Contains("_" + standard + "_01"))
                    {
                        x.Name = CharacteristicConstants.CharacteristicPrefix_Custom + "_APERTURE_" + standard;
                        // ToTitleCase on the lower-cased identifier turns "HEIGHT" into "Aperture
                        // Height".
                        x.Description = "Aperture " + CultureInfo.CurrentCulture.TextInfo.ToTitleCase(standard.ToLower());
                        // Units are stripped before separators, so "1.200 mm" becomes "1.200" and
                        // then "1200".
                        RemoveUnitsFromCharacteristicValue(x);
                        RemoveDigitSeparatorsFromCharacteristicValue(x);
                    }
                    else
                    {
                        chars.Remove(x);
                    }
                }

                // This match has no surrounding underscores, so any name containing the
                // non-standard identifier anywhere is removed, including the entry whose value was
                // just copied.
                foreach (var x in chars.Where(x => x.Name.ToUpper().Contains(nonStandard)).ToList())
                {
                    chars.Remove(x);
                }
            }
        }

        private static void RemoveUnitsFromCharacteristicValue(Characteristic result)
        {
            // The check is case-sensitive, so "MM" stays in the value; every "mm" occurrence is
            // removed and the rest trimmed.
            if (result.Value.Contains("mm"))
            {
                result.Value = result.Value.Replace("mm", "");
                result.Value = result.Value.Trim();
            }
        }

        private static void RemoveDigitSeparatorsFromCharacteristicValue(Characteristic result)
        {
            // Both '.' and ',' are deleted rather than interpreted, so "1,200" becomes "1200"; the
            // value stays text and is never parsed here.
            if (result.Value.Contains("."))
            {
                result.Value = result.Value.Replace(".", "");
                result.Value = result.Value.Trim();

            }

            if (result.Value.Contains(","))
            {
                result.Value = result.Value.Replace(",", "");
                result.Value = result.Value.Trim();

            }
        }

        private void NormaliseDiameterCharacteristic(List<Characteristic> chars)
        {
            // Only the first diameter entry supplies the value; any others are removed below
            // without being read.
            var diameterCharacteristic = chars.Where(x => x.Name.ToUpper().Contains("_" + diameterIdentifier + "_")).FirstOrDefault();
            if (diameterCharacteristic != null)
            {
                RemoveUnitsFromCharacteristicValue(diameterCharacteristic);
                RemoveDigitSeparatorsFromCharacteristicValue(diameterCharacteristic);

                // A value of exactly "0" after cleaning, such as from "0 mm", creates no aperture
                // entries, but the diameter entry is still removed below.
                if (!diameterCharacteristic.Value.Equals("0"))
                {
                    Characteristic heightCharacteristic = new Characteristic
                    {
                        Name = CharacteristicConstants.CharacteristicsID_ApertureHeight,
                        Description = "Aperture " + CultureInfo.CurrentCulture.TextInfo.ToTitleCase(standardHeightIdentifier.ToLower()),
                        Value = diameterCharacteristic.Value,
                        ValueDescription = diameterCharacteristic.Value + " mm"
                    };

                    Characteristic widthCharacteristic = new Characteristic
                    {
                        Name = CharacteristicConstants.CharacteristicsID_ApertureWidth,
                        Description = "Aperture " + CultureInfo.CurrentCulture.TextInfo.ToTitleCase(standardWidthIdentifier.ToLower()),
                        Value = diameterCharacteristic.Value,
                        ValueDescription = diameterCharacteristic.Value + " mm"
                    };

                    // Height is inserted at the diameter's index, pushing the diameter one place
                    // on, and width takes the next slot. A diameter at index 3 gives height at 3,
                    // width at 4 and the diameter at 5 until it is removed.
                    var insertionIndex = chars.IndexOf(diameterCharacteristic);
                    chars.Insert(insertionIndex++, heightCharacteristic);
                    chars.Insert(insertionIndex, widthCharacteristic);
                }

                // This removes every diameter entry, whether or not height and width were added.
                foreach (var x in chars.Where(x => x.Name.ToUpper().Contains("_" + diameterIdentifier + "_")).ToList())
                {
                    chars.Remove(x);
                }
            }
        }

        /// <summary>
        /// No other normalisation rule has to run before this one.
        /// </summary>
        public List<string> GetDependencies()
        {
            return new List<string>();
        }
    }
}
