/*
 * Supplies the seventeen characteristics shared by every RPROA complete-build material. Each
 * derived class calls base.GetCharacteristics and then appends its own aperture width and height.
 * A new list of new objects is built on every call, so an override may append to it without
 * changing what the next call returns. The base entries always precede the derived ones.
 */
using System.Collections.Generic;
using DataHubCommon.Model;
using DataHubQueryLib.Model;

namespace DataHubQueryLib.CompleteBuildMaterials
{
    /// <summary>
    /// Abstract: this list is only reached through the RPROA material classes.
    /// </summary>
    public abstract class RPROABase
    {
        /// <summary>
        /// Overrides must call this first to keep the shared entries. Aperture width and height are
        /// not set here, so a list taken from this method alone has no aperture size.
        /// </summary>
        public virtual List<Characteristic> GetCharacteristics()
        {
            // Value and ValueDescription are set independently, so matching on one says nothing
            // about the other; for example, Electronics pairs INT with No. Frequency text MSF and
            // platform F48 are the same values that V48FirmwareVersionCorrection tests for and
            // writes.
            var characteristics = new List<Characteristic> {
                new Characteristic(){ Name = CharacteristicConstants.CharacteristicsID_HeadType, Description = "Type", Value = "R", ValueDescription = "Rectangular" },
                new Characteristic(){ Name = CharacteristicConstants.CharacteristicsID_Version, Description = "Profile Advantage LS", Value = "PROAD", ValueDescription = "No" },
                new Characteristic(){ Name = CharacteristicConstants.CharacteristicsID_LSPack, Description = "Additional Software Packs", Value = "N", ValueDescription = "No" },
                new Characteristic() { Name = CharacteristicConstants.CharacteristicsID_Platform, Description = "Platform", Value = "F48", ValueDescription = "F48" },
                new Characteristic(){ Name = CharacteristicConstants.CharacteristicsID_FrequencyText, Description = "Frequency Text", Value = "MSF", ValueDescription = "MSF" },
                new Characteristic(){ Name = CharacteristicConstants.CharacteristicsID_NumberOfFrequencies, Description = "Number of Frequencies", Value = "10", ValueDescription = "10" },
                new Characteristic(){ Name = CharacteristicConstants.CharacteristicsID_Mount, Description = "Mounting & Module Orientation", Value = "B", ValueDescription = "Base Mount - Module on side" },
                new Characteristic(){ Name = CharacteristicConstants.CharacteristicsID_Material, Description = "Case Construction & Finish", Value = "SS304", ValueDescription = "SS304 Beadblast" },
                new Characteristic(){ Name = CharacteristicConstants.CharacteristicsID_QuickRelease, Description = "Quick Release Connector at PSU", Value = "N", ValueDescription = "No" },
                new Characteristic(){ Name = CharacteristicConstants.CharacteristicsID_Liner, Description = "Liner and IP Rating", Value = "HD", ValueDescription = "Heavy Duty (IP69K)" },
                new Characteristic(){ Name = CharacteristicConstants.CharacteristicsID_Electronics, Description = "Remote Electronics", Value = "INT", ValueDescription = "No" },
                new Characteristic(){ Name = CharacteristicConstants.CharacteristicsID_PrinterFitted, Description = "Printer Port", Value = "N", ValueDescription = "No" },
                new Characteristic(){ Name = CharacteristicConstants.CharacteristicsID_EthernetAdapterFitted, Description = "Ethernet Adaptor", Value = "N", ValueDescription = "No" },
                new Characteristic(){ Name = CharacteristicConstants.CharacteristicsID_EnclosureEthernet, Description = "Enclosure Mount Eth Connection", Value = "N", ValueDescription = "No" },
                new Characteristic(){ Name = CharacteristicConstants.CharacteristicsID_FimFitted, Description = "Fieldbus Interface Module", Value = "N", ValueDescription = "No" },
                new Characteristic(){ Name = CharacteristicConstants.CharacteristicsID_UsbFitted, Description = "USB Port", Value = "N", ValueDescription = "No" },
                new Characteristic(){ Name = CharacteristicConstants.CharacteristicsID_FrequencyStagger, Description = "Frequency Stagger", Value = "N", ValueDescription = "No Stagger" },
            };

            // Seventeen entries; each RPROA subclass appends two more, making nineteen.
            return characteristics;
        }
    }
}
