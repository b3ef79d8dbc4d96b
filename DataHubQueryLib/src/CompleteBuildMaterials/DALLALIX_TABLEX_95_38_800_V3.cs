/*
 * Describes one complete build material with a fixed material number. Its characteristics are the
 * twelve shared TABLEXBase entries plus customer, aperture width and aperture height, fifteen
 * entries in all.
 */
using DataHubCommon.Model;
using DataHubQueryLib.Model;
using System.Collections.Generic;

namespace DataHubQueryLib.CompleteBuildMaterials
{
    public class DALLALIX_TABLEX_95_38_800_V3 : TABLEXBase, Interfaces.ICompleteBuildMaterial
    {
        public string MaterialNumber => "28018117";

        public override List<Characteristic> GetCharacteristics()
        {
            var result = base.GetCharacteristics();
            // The base builds a new list on every call, so appending here never changes another
            // build's list. Among the shown builds, only this one adds Customer.
            result.AddRange(new[] {
                new Characteristic() {   Name = CharacteristicConstants.CharacteristicsID_Customer,                   Description = "Customer",                   Value = "PT",   ValueDescription = "Sample Customer Co" },
                new Characteristic() {   Name = CharacteristicConstants.CharacteristicsID_ApertureWidth,              Description = "ApertureWidth",              Value = "95",   ValueDescription = "95 mm" },
                new Characteristic() {   Name = CharacteristicConstants.CharacteristicsID_ApertureHeight,             Description = "ApertureHeight",             Value = "38",   ValueDescription = "38 mm" },
            });
            return result;
        }
    }
}
