/*
 * Supplies the thirteen characteristics shared by the TABLEXPRO complete-build materials. Derived
 * classes call base.GetCharacteristics and append their aperture width and height after these
 * entries. Each call returns a new list of new objects, so appending in an override leaves later
 * calls unaffected.
 */
using System.Collections.Generic;
using DataHubCommon.Model;
using DataHubQueryLib.Model;

namespace DataHubQueryLib.CompleteBuildMaterials
{
    /// <summary>
    /// Abstract, so this list is reached only through its material subclasses.
    /// </summary>
    public abstract class TABLEXPROBase
    {
        /// <summary>
        /// Overrides call this first; skipping it would drop every shared entry, including head
        /// type and platform.
        /// </summary>
        public virtual List<Characteristic> GetCharacteristics()
        {
            // Head type PH with the text Tablex is the pair that TablexFirmwareCorrection tests
            // for, and F4 is the value that rule writes. Unlike the HDS and RPROA lists, USB comes
            // after frequency stagger here, and there is no liner entry.
            var characteristics = new List<Characteristic> {
                new Characteristic() { Name = CharacteristicConstants.CharacteristicsID_HeadType, Description = "Type", Value = "PH", ValueDescription = "Tablex" },
                new Characteristic() { Name = CharacteristicConstants.CharacteristicsID_Version, Description = "Version", Value = "PRO", ValueDescription = "Profile" },
                new Characteristic() { Name = CharacteristicConstants.CharacteristicsID_Platform, Description = "Platform", Value = "F4", ValueDescription = "F4" },
                new Characteristic() { Name = CharacteristicConstants.CharacteristicsID_FrequencyText, Description = "Frequency Text", Value = "800", ValueDescription = "800kHz" },
                new Characteristic() { Name = CharacteristicConstants.CharacteristicsID_NumberOfFrequencies, Description = "Number of Frequencies", Value = "1", ValueDescription = "1" },
                new Characteristic() { Name = CharacteristicConstants.CharacteristicsID_Mount, Description = "Mounting & Module Orientation", Value = "BM", ValueDescription = "Base Mount" },
                new Characteristic() { Name = CharacteristicConstants.CharacteristicsID_Material, Description = "Case Construction & Finish", Value = "M304", ValueDescription = "Mirror Polished SS304" },
                new Characteristic() { Name = CharacteristicConstants.CharacteristicsID_Electronics, Description = "Electronics", Value = "REM", ValueDescription = "Remote Electronics" },
                new Characteristic() { Name = CharacteristicConstants.CharacteristicsID_PrinterFitted, Description = "Printer Port", Value = "N", ValueDescription = "No" },
                new Characteristic() { Name = CharacteristicConstants.CharacteristicsID_EthernetAdapterFitted, Description = "Ethernet Adaptor", Value = "N", ValueDescription = "No" },
                new Characteristic() { Name = CharacteristicConstants.CharacteristicsID_EnclosureEthernet, Description = "Enclosure Mount Eth Connection", Value = "N", ValueDescription = "No" },
                new Characteristic() { Name = CharacteristicConstants.CharacteristicsID_FrequencyStagger, Description = "Frequency Stagger", Value = "N", ValueDescription = "No Stagger" },
                new Characteristic() { Name = CharacteristicConstants.CharacteristicsID_UsbFitted, Description = "USB Port", Value = "N", ValueDescription = "No" },
            };

            // Thirteen entries; each subclass brings the total to fifteen.
            return characteristics;
        }
    }
}
