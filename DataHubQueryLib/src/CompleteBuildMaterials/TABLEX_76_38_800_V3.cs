/*
 * Describes one complete build material with a fixed material number. Its characteristics are the
 * twelve TABLEXBase entries with a 76 by 38 mm aperture appended.
 */
using DataHubCommon.Model;
using DataHubQueryLib.Model;
using System.Collections.Generic;

namespace DataHubQueryLib.CompleteBuildMaterials
{
    public class TABLEX_76_38_800_V3 : TABLEXBase, Interfaces.ICompleteBuildMaterial
    {
        public string MaterialNumber => "28018448";

        public override List<Characteristic> GetCharacteristics()
        {
            var result = base.GetCharacteristics();
            // The base returns a new list per call, so this append leaves other builds untouched;
            // the result holds fourteen entries.
            result.AddRange(new[] {
                new Characteristic() {   Name = CharacteristicConstants.CharacteristicsID_ApertureWidth,              Description = "ApertureWidth",              Value = "76",   ValueDescription = "76 mm" },
                new Characteristic() {   Name = CharacteristicConstants.CharacteristicsID_ApertureHeight,             Description = "ApertureHeight",             Value = "38",   ValueDescription = "38 mm" },
            });
            return result;
        }
    }
}
