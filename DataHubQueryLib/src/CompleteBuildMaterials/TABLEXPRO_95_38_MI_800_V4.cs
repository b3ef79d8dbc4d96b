/*
 * Defines the TABLEXPRO complete-build material with a 95 by 38 mm aperture. Its list is the
 * thirteen shared TABLEXPROBase entries with width and height added at the end, fifteen in total.
 */
using System.Collections.Generic;
using DataHubCommon.Model;
using DataHubQueryLib.Model;

namespace DataHubQueryLib.CompleteBuildMaterials
{
    public class TABLEXPRO_95_38_MI_800_V4 : TABLEXPROBase, Interfaces.ICompleteBuildMaterial
    {
        public string MaterialNumber { get { return "28018110"; } }

        public override List<Characteristic> GetCharacteristics()
        {
            var characteristics = base.GetCharacteristics();

            // Width and height follow the shared entries in that order; the base list has neither,
            // so there are no duplicate names.
            characteristics.AddRange(new List<Characteristic> {
                new Characteristic() { Name = CharacteristicConstants.CharacteristicsID_ApertureWidth, Description = "ApertureWidth", Value = "95", ValueDescription = "95 mm" },
                new Characteristic() { Name = CharacteristicConstants.CharacteristicsID_ApertureHeight, Description = "ApertureHeight", Value = "38", ValueDescription = "38 mm" },
            });

            return characteristics;
        }
    }
}
