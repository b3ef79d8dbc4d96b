/*
 * Describes one complete build material with a fixed material number. Its characteristics are the
 * TABLEXPROBase list with a 76 by 22 mm aperture appended.
 */
using DataHubCommon.Model;
using DataHubQueryLib.Model;
using System.Collections.Generic;

namespace DataHubQueryLib.CompleteBuildMaterials
{
    public class TABLEXPRO_76_22_MI_800_V4 : TABLEXPROBase, Interfaces.ICompleteBuildMaterial
    {
        public string MaterialNumber => "28018108";

        public override List<Characteristic> GetCharacteristics()
        {
            var result = base.GetCharacteristics();
            // Appended after the base entries, so aperture width and then height come last in the
            // returned list.
            result.AddRange(new[] {
                new Characteristic() {   Name = CharacteristicConstants.CharacteristicsID_ApertureWidth,            Description = "ApertureWidth",             Value = "76",   ValueDescription = "76 mm" },
                new Characteristic() {   Name = CharacteristicConstants.CharacteristicsID_ApertureHeight,           Description = "ApertureHeight",            Value = "22",   ValueDescription = "22 mm" },
            });
            return result;
        }
    }
}
