/*
 * Builds a head description from a production order's characteristics, read once through
 * IDataHubQueryInterface. PopulateWithDataHub takes the first characteristic whose name ends with
 * (or contains) each marker and copies its Value into a code property and its ValueDescription
 * into a text property. Aperture sizes are cleaned and parsed from text, and frequencies are
 * pulled from the frequency description. The type code is remapped last by
 * ConvertHeadTypeCodeFromSAP, which reads StockCode, ApertureWidth and IsREDZ set earlier in the
 * same call, so that order matters. LookupPerformed records whether the whole pass finished; on
 * any exception it becomes false and the exception is rethrown.
 */
using DataHubCommon;
using DataHubCommon.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace BallSizeQueryLib.Model
{
    public class HeadDescription
    {
        public string StockCode { get; set; }

        public string HeadTypeCode { get; set; }

        public string HeadMountingCode { get; set; }

        public string HeadMaterialCode { get; set; }

        public string HeadFrequencyCode { get; set; }

        public string HeadElectronicsCode { get; set; }

        public string HeadLinerCode { get; set; }

        public string ApertureDimensions { get; set; }

        /// <summary>
        /// Parsed from the leading digit run of the width text once commas, dots, spaces and "mm"
        /// are removed; a result of 999 sends the lookup on to the WIDNS_01 characteristic.
        /// </summary>
        public int ApertureWidth { get; set; }

        public int ApertureHeight { get; set; }

        public string HeadVersionCode { get; set; }

        public bool USBport { get; set; }

        public bool LookupPerformed { get; set; }

        #region Header for printing labels

        public string HeadType { get; set; }

        public string HeadMounting { get; set; }

        public string HeadMaterial { get; set; }

        public string HeadFrequency { get; set; }

        /// <summary>
        /// Frequency1 to Frequency4 are filled from Frequencies only when it holds one to four
        /// entries, so unused slots stay null.
        /// </summary>
        public int? Frequency1 { get; set; }

        public int? Frequency2 { get; set; }

        public int? Frequency3 { get; set; }

        public int? Frequency4 { get; set; }

        /// <summary>
        /// Every digit run found in HeadFrequency, in order; null until a frequency characteristic
        /// is found.
        /// </summary>
        public List<int?> Frequencies { get; set; }

        public string HeadElectronics { get; set; }

        public string HeadLiner { get; set; }

        public string HeadVersion { get; set; }

        #endregion Header for printing labels

        /// <summary>
        /// Derived from the SW_01 description, then possibly overridden by the frequency code or
        /// the head version.
        /// </summary>
        public string HeadSoftwareVersion { get; set; }

        public bool HasEDrive { get; set; }

        public string IObject { get; set; }

        public bool IsREDZ { get; set; }

        public HeadDescription()
        { }

        /// <summary>
        /// Aperture characteristics have their Value rewritten in place, so anyone holding the same
        /// characteristic objects sees the cleaned text afterwards.
        /// </summary>
        public void PopulateWithDataHub(string ProductionOrderNumber, IDataHubQueryInterface dataHub)
        {
            try
            {
                // ConvertHeadTypeCodeFromSAP uses the length of this value to decide whether to
                // remap the type code.
                StockCode = ProductionOrderNumber;
                var Chars = dataHub.GetProductionOrderCharacteristicsRaw(ProductionOrderNumber);

                // Only the first match counts; if none matches, the properties keep whatever they
                // held before.
                var mount_01 = Chars.FirstOrDefault(c => c.Name.EndsWith("MOUNT_01"));
                if (mount_01 != null)
                {
                    HeadMounting = mount_01.ValueDescription;
                    HeadMountingCode = mount_01.Value;
                }

                var matl_01 = Chars.FirstOrDefault(c => c.Name.EndsWith("MATL_01"));
                if (matl_01 != null)
                {
                    HeadMaterial = matl_01.ValueDescription;
                    HeadMaterialCode = matl_01.Value;
                }

                var width_01 = Chars.FirstOrDefault(c => c.Name.EndsWith("WIDTH_01"));
                if (width_01 != null)
                {
                    // Example: "2,432 mm" becomes "2432 mm", cleaning gives "2432", and the split
                    // yields ["2432"], so ApertureWidth is 2432. If the text starts with a
                    // non-digit, the first split part is empty and int.Parse throws.
                    width_01.Value = Regex.Replace(width_01.Value, ",", ""); // Ex. 2,432
                    CleanApertureMeasurement(width_01);
                    var justDigits = Regex.Split(width_01.Value, @"\D+");
                    ApertureWidth = int.Parse(justDigits[0]);
                }

                // A missing WIDTH_01, or one that reads 999, falls back to WIDNS_01, which is
                // parsed the same way.
                if (width_01 == null || ApertureWidth == 999)
                {
                    var widns_01 = Chars.FirstOrDefault(c => c.Name.EndsWith("WIDNS_01"));
                    if (widns_01 != null)
                    {
                        widns_01.Value = Regex.Replace(widns_01.Value, ",", ""); // Ex. 2,432
                        CleanApertureMeasurement(widns_01);
                        var justDigits = Regex.Split(widns_01.Value, @"\D+");
                        ApertureWidth = int.Parse(justDigits[0]);
                    }
                }

                var diam_01 = Chars.FirstOrDefault(c => c.Name.EndsWith("DIAM_01"));
                // A diameter fills ApertureHeight only when there is no WIDTH_01; a later
                // HEIGHT_01 or HIGHNS_01 overwrites it.
                if (diam_01 != null && width_01 == null)
                {
                    diam_01.Value = Regex.Replace(diam_01.Value, ",", ""); // Ex. 2,432
                    CleanApertureMeasurement(diam_01);
                    var justDigits = Regex.Split(diam_01.Value, @"\D+");
                    ApertureHeight = int.Parse(justDigits[0]);
                }

                var height_01 = Chars.FirstOrDefault(c => c.Name.EndsWith("HEIGHT_01"));
                if (height_01 != null)
                {
                    height_01.Value = Regex.Replace(height_01.Value, ",", ""); // Ex. 2,432
                    CleanApertureMeasurement(height_01);
                    var justDigits = Regex.Split(height_01.Value, @"\D+");
                    ApertureHeight = int.Parse(justDigits[0]);
                }

                // Same fallback as for width. With no HEIGHT_01, a HIGHNS_01 value replaces any
                // height taken from the diameter.
                if (height_01 == null || ApertureHeight == 999)
                {
                    var highns_01 = Chars.FirstOrDefault(c => c.Name.EndsWith("HIGHNS_01"));
                    if (highns_01 != null)
                    {
                        highns_01.Value = Regex.Replace(highns_01.Value, ",", ""); // Ex. 2,432
                        CleanApertureMeasurement(highns_01);
                        var justDigits = Regex.Split(highns_01.Value, @"\D+");
                        ApertureHeight = int.Parse(justDigits[0]);
                    }
                }

                // Contains rather than EndsWith, so this matches any name with "FREQ_" anywhere in
                // it.
                var freq_01_HEADER = Chars.FirstOrDefault(c => c.Name.Contains("FREQ_"));
                if (freq_01_HEADER != null)
                {
                    HeadFrequencyCode = freq_01_HEADER.Value;
                }

                var freq_01 = Chars.FirstOrDefault(c => c.Name.Contains("FREQ_"));
                // When the code reads "999", the description is taken from FREQNS_01 instead. If
                // that characteristic is missing, freq_01 becomes null and no frequencies are set,
                // while HeadFrequencyCode stays "999".
                if (freq_01_HEADER != null && freq_01_HEADER.Value == "999")
                {
                    freq_01 = Chars.FirstOrDefault(c => c.Name.EndsWith("FREQNS_01"));
                }

                if (freq_01 != null)
                {
                    HeadFrequency = freq_01.ValueDescription;
                    Frequencies = new List<int?>();
                    // Example: "300 & 450" splits into ["300", "450"], giving Frequencies [300,
                    // 450], Frequency1 300 and Frequency2 450. Empty parts from leading or
                    // trailing non-digits are skipped, and a digit run too large for an int makes
                    // Int32.Parse throw.
                    foreach (String s in Regex.Split(HeadFrequency, @"\D+")) // Match any non-digit, and so these will be the strings of digits
                    {
                        if (!string.IsNullOrEmpty(s))
                        {
                            int i = Int32.Parse(s);
                            Frequencies.Add(i);
                        }
                    }

                    // Up to four frequencies are copied to the numbered properties; with five or
                    // more, none are copied.
                    switch (Frequencies.Count())
                    {
                        case 1:
                            Frequency1 = Frequencies[0];
                            break;

                        case 2:
                            Frequency1 = Frequencies[0];
                            Frequency2 = Frequencies[1];
                            break;

                        case 3:
                            Frequency1 = Frequencies[0];
                            Frequency2 = Frequencies[1];
                            Frequency3 = Frequencies[2];
                            break;

                        case 4:
                            Frequency1 = Frequencies[0];
                            Frequency2 = Frequencies[1];
                            Frequency3 = Frequencies[2];
                            Frequency4 = Frequencies[3];
                            break;
                    }
                }

                var elec_01 = Chars.FirstOrDefault(c => c.Name.EndsWith("ELEC_01"));
                if (elec_01 != null)
                {
                    HeadElectronics = elec_01.ValueDescription;
                    HeadElectronicsCode = elec_01.Value;
                }

                var liner_01 = Chars.FirstOrDefault(c => c.Name.EndsWith("LINER_01"));
                if (liner_01 != null)
                {
                    HeadLiner = liner_01.ValueDescription;
                    HeadLinerCode = liner_01.Value;
                }

                // Reset first so that a missing VERS_01 leaves false. The comparison is on the
                // uppercased code, so "e-drive" also matches.
                HasEDrive = false;
                var vers_01 = Chars.FirstOrDefault(c => c.Name.EndsWith("VERS_01"));
                if (vers_01 != null)
                {
                    HeadVersion = vers_01.ValueDescription; // Ex. Turbo
                    HeadVersionCode = vers_01.Value; // Ex. TBO
                    HasEDrive = HeadVersionCode.ToUpperInvariant().Equals("E-DRIVE");
                }

                // IsREDZ must be set before ConvertHeadTypeCodeFromSAP runs below, because the
                // REDZ overrides there read it.
                var redz = Chars.FirstOrDefault(c => c.Name.EndsWith("REDZ_01"));
                if (redz != null)
                {
                    IsREDZ = redz.Value == "Y";
                }
                else
                {
                    IsREDZ = false;
                }

                var sw = Chars.FirstOrDefault(c => c.Name.EndsWith("SW_01"));
                if (sw != null)
                {
                    // Descriptions other than these five leave HeadSoftwareVersion unchanged. "F5"
                    // copies the version description, for example "Turbo".
                    switch (sw.ValueDescription)
                    {
                        case "F3": HeadSoftwareVersion = "V3"; break;

                        case "F4": HeadSoftwareVersion = "V4"; break;

                        case "F45": HeadSoftwareVersion = "V45"; break;

                        case "F48": HeadSoftwareVersion = "V48"; break;

                        case "F5": HeadSoftwareVersion = HeadVersion; break;
                    }

                    // Both overrides run after the switch, so they win over it; "Profile" is
                    // checked last, so it also beats the "MSF" rule.
                    if (HeadFrequencyCode == "MSF")
                    {
                        HeadSoftwareVersion = "V48";
                    }

                    if (HeadVersion == "Profile")
                    {
                        HeadSoftwareVersion = "V4";
                    }
                }

                var usb = Chars.FirstOrDefault(c => c.Name.EndsWith("USB_01"));
                if (usb != null)
                    USBport = (usb.Value == "Y") ? true : false;
                else
                    USBport = false;

                // Runs last because the conversion reads StockCode, ApertureWidth and IsREDZ, all
                // set above.
                var type01 = Chars.FirstOrDefault(c => c.Name.EndsWith("TYPE_01"));
                if (type01 != null)
                {
                    HeadType = type01.ValueDescription;
                    HeadTypeCode = type01.Value;
                    ConvertHeadTypeCodeFromSAP();
                }

                // Reached only when every step above finished without throwing.
                LookupPerformed = true;
            }
            catch (Exception)
            {
                // Properties set before the failure are kept; only this flag marks the description
                // as incomplete, and the rethrow keeps the original stack trace.
                LookupPerformed = false;
                throw;
            }
        }

        private void ConvertHeadTypeCodeFromSAP()
        {
            // A 15-character StockCode keeps its type code exactly as read.
            if ((this.StockCode.Length != 15)) // Do not convert the TYPE if we have a Material Number, only if it is a PO Number
            {
                string newTypeCode = "";

                if ((HeadTypeCode == "GF" && ApertureWidth > 0) || (HeadTypeCode == "P" && ApertureWidth > 0))
                    newTypeCode = "A";

                // Example: "JPN" maps to "N" and "RB" to "C"; any code not listed leaves
                // newTypeCode empty.
                switch (HeadTypeCode)
                {
                    case "ASN3":    newTypeCode = "N";  break;
                    case "CON":     newTypeCode = "2";  break;
                    case "GC":      newTypeCode = "X";  break;
                    case "GF":      newTypeCode = "B";  break;
                    case "JPN":     newTypeCode = "N";  break;
                    case "PHGF":    newTypeCode = "H";  break;
                    case "HDS":     newTypeCode = "P";  break;
                    case "P":       newTypeCode = "D";  break;
                    case "C":       newTypeCode = "O";  break;
                    case "R":       newTypeCode = "A";  break;
                    case "RB":      newTypeCode = "C";  break;
                    case "ST":      newTypeCode = "V";  break;
                    case "PH":      newTypeCode = "H";  break;
                    case "PHDT":    newTypeCode = "H";  break;
                    case "T":       newTypeCode = "V";  break;
                    case "RGF":     newTypeCode = "B";  break;
                }

                // These REDZ rules run after the switch and replace its result: GF becomes "L"
                // instead of "B", P becomes "P" instead of "D", and T becomes "L" instead of "V".
                if (HeadTypeCode == "GF" && IsREDZ)
                    newTypeCode = "L";

                if (HeadTypeCode == "P" && IsREDZ)
                    newTypeCode = "P";

                if (HeadTypeCode == "T" && IsREDZ)
                    newTypeCode = "L";

                // An unmapped code keeps its original text.
                if (!String.IsNullOrEmpty(newTypeCode))
                    HeadTypeCode = newTypeCode;
            }
        }

        /// <summary>
        /// Removes every dot, space and lowercase "mm". Because dots are dropped rather than
        /// treated as decimal points, "12.5 mm" becomes "125". Uppercase "MM" survives, but the
        /// digit split that follows stops at it.
        /// </summary>
        private static void CleanApertureMeasurement(Characteristic apertureMeasurement)
        {
            apertureMeasurement.Value = apertureMeasurement.Value.Replace(".", "");
            apertureMeasurement.Value = apertureMeasurement.Value.Replace(" ", "");
            apertureMeasurement.Value = apertureMeasurement.Value.Replace("mm", "");
        }
    }
}
