/*
 * Supplies the twelve characteristics shared by the builds derived from it, so each derived class
 * appends only what sets it apart, such as aperture width and height. A derived class calls
 * base.GetCharacteristics() first and appends to the list it gets back. It gets MaterialNumber
 * through ICompleteBuildMaterial, which this class does not implement itself.
 */
using DataHubCommon.Model;
using DataHubQueryLib.Model;
using System.Collections.Generic;

namespace DataHubQueryLib.CompleteBuildMaterials
{
    /// <summary>
    /// Abstract and without fields, so it is used only through derived builds, and every call
    /// returns the same literal entries.
    /// </summary>
    public abstract class TABLEXBase
    {

        /// <summary>
        /// Virtual so a derived build can extend the list; an override that skips the base call
        /// would lose all twelve shared entries.
        /// </summary>
        public virtual List<Characteristic> GetCharacteristics()
        {
            // A new list is built on each call, so callers may append to it or edit it without
            // affecting later calls. Each entry pairs a CharacteristicConstants ID in Name with a
            // short code in Value and readable text in ValueDescription. No aperture entries are
            // here; the derived builds add them.
            return new List<Characteristic>() { 
                new Characteristic() {   Name = CharacteristicConstants.CharacteristicsID_HeadType,                  Description = "Type",                       Value = "PH",   ValueDescription = "Tablex" },
                new Characteristic() {   Name = CharacteristicConstants.CharacteristicsID_Version,                    Description = "Version",                    Value = "SIG",  ValueDescription = "Signature" },
                new Characteristic() {   Name = CharacteristicConstants.CharacteristicsID_Platform,                   Description = "Platform",                   Value = "F3",   ValueDescription = "F3" },
                new Characteristic() {   Name = CharacteristicConstants.CharacteristicsID_FrequencyText,              Description = "Frequency Text",             Value = "800",  ValueDescription = "800kHz" },
                new Characteristic() {   Name = CharacteristicConstants.CharacteristicsID_NumberOfFrequencies,        Description = "Number of Frequencies",      Value = "1",    ValueDescription = "1" },
                new Characteristic() {   Name = CharacteristicConstants.CharacteristicsID_Mount,                      Description = "Mounting & Module Orientation",Value = "BM",   ValueDescription = "Base Mount" },
                new Characteristic() {   Name = CharacteristicConstants.CharacteristicsID_Material,                   Description = "Case Construction & Finish", Value = "M304",   ValueDescription = "Mirror Polished SS304" },
                new Characteristic() {   Name = CharacteristicConstants.CharacteristicsID_Electronics,                Description = "Electronics",                Value = "REM",  ValueDescription = "Remote Electronics" },
                new Characteristic() {   Name = CharacteristicConstants.CharacteristicsID_PrinterFitted,              Description = "Printer Port",               Value = "N",    ValueDescription = "No" },
                new Characteristic() {   Name = CharacteristicConstants.CharacteristicsID_EthernetAdapterFitted,       Description = "Ethernet Adaptor",           Value = "N",    ValueDescription = "No" },
                new Characteristic() {   Name = CharacteristicConstants.CharacteristicsID_EnclosureEthernet,           Description = "Enclosure Mount Eth Connection",Value = "N",ValueDescription = "No" },
                new Characteristic() {   Name = CharacteristicConstants.CharacteristicsID_FrequencyStagger,            Description = "Frequency Stagger",          Value = "N",    ValueDescription = "No Stagger" },
            };
        }
    }
}
