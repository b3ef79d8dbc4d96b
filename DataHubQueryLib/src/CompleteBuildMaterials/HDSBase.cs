/*
 * Supplies the characteristic list shared by the HDS complete-build materials. Each derived class
 * calls base.GetCharacteristics and appends its own entries, so the base entries always come
 * first. Every call builds a new list of new Characteristic objects, so a caller may add to or
 * edit the result without affecting what later calls return.
 */
using System.Collections.Generic;
using DataHubCommon.Model;
using DataHubQueryLib.Model;

namespace DataHubQueryLib.CompleteBuildMaterials
{
    /// <summary>
    /// Abstract, so this list is only produced through derived material classes such as the HDS_100
    /// ones.
    /// </summary>
    public abstract class HDSBase
    {
        /// <summary>
        /// Virtual so that overrides can extend the list rather than replace it; an override that
        /// skipped the base call would lose all thirteen shared entries.
        /// </summary>
        public virtual List<Characteristic> GetCharacteristics()
        {
            // Value holds the code and ValueDescription the readable text. The 100 by 100 mm
            // aperture is fixed here for every HDS material, while the frequency text is left to
            // each derived class.
            var characteristics = new List<Characteristic> {
            new Characteristic(){ Name = CharacteristicConstants.CharacteristicsID_ApertureWidth, Description = "ApertureWidth", Value = "100", ValueDescription = "100 mm" },
            new Characteristic(){ Name = CharacteristicConstants.CharacteristicsID_ApertureHeight, Description = "ApertureHeight", Value = "100", ValueDescription = "100 mm" },
                new Characteristic(){ Name = CharacteristicConstants.CharacteristicsID_HeadType, Description = "Type", Value = "HDS", ValueDescription = "Pipeline HDS" },
                new Characteristic(){ Name = CharacteristicConstants.CharacteristicsID_Version, Description = "Version", Value = "SIG", ValueDescription = "Signature" },
                new Characteristic(){ Name = CharacteristicConstants.CharacteristicsID_Platform, Description = "Platform", Value = "F3", ValueDescription = "F3" },
                new Characteristic(){ Name = CharacteristicConstants.CharacteristicsID_NumberOfFrequencies, Description = "Number of Frequencies", Value = "2", ValueDescription = "2" },
                new Characteristic(){ Name = CharacteristicConstants.CharacteristicsID_Mount, Description = "Mounting & Module Orientation", Value = "ST", ValueDescription = "Stand" },
                new Characteristic(){ Name = CharacteristicConstants.CharacteristicsID_Material, Description = "Case Construction & Finish", Value = "SS304", ValueDescription = "Stainless Steel 304 Beadblast" },
                new Characteristic(){ Name = CharacteristicConstants.CharacteristicsID_Liner, Description = "Liner and IP Rating", Value = "HD", ValueDescription = "Heavy Duty (IP69K)" },
                new Characteristic(){ Name = CharacteristicConstants.CharacteristicsID_Electronics, Description = "Electronics", Value = "REM", ValueDescription = "Remote Electronics" },
                new Characteristic(){ Name = CharacteristicConstants.CharacteristicsID_PrinterFitted, Description = "Printer Port", Value = "N", ValueDescription = "No" },
                new Characteristic(){ Name = CharacteristicConstants.CharacteristicsID_EthernetAdapterFitted, Description = "Ethernet Adaptor", Value = "N", ValueDescription = "No" },
                new Characteristic(){ Name = CharacteristicConstants.CharacteristicsID_FrequencyStagger, Description = "Frequency Stagger", Value = "N", ValueDescription = "No Stagger" },
            };

            // Thirteen entries; each HDS subclass appends one frequency text entry, giving
            // fourteen.
            return characteristics;
        }
    }
}
