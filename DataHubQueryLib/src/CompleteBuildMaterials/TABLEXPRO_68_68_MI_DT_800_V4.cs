/*
 * Defines the TABLEXPRO complete-build material with a 68 by 68 mm aperture. Its characteristics
 * are the thirteen TABLEXPROBase entries followed by width and height, fifteen in all.
 */
using System.Collections.Generic;
using DataHubCommon.Model;
using DataHubQueryLib.Model;

namespace DataHubQueryLib.CompleteBuildMaterials
{
    public class TABLEXPRO_68_68_MI_DT_800_V4 : TABLEXPROBase, Interfaces.ICompleteBuildMaterial
    {
        public string MaterialNumber { get { return "28018118"; } }

        public override List<Characteristic> GetCharacteristics()
        {
            var characteristics = base.GetCharacteristics();

            // Appended after every base entry, width before height; TABLEXPROBase sets no
            // aperture, so each name occurs once.
            characteristics.AddRange(new List<Characteristic> {
                new Characteristic() { Name = CharacteristicConstants.CharacteristicsID_ApertureWidth, Description = "ApertureWidth", Value = "68", ValueDescription = "68 mm" },
                new Characteristic() { Name = CharacteristicConstants.CharacteristicsID_ApertureHeight, Description = "ApertureHeight", Value = "68", ValueDescription = "68 mm" },
            });

            return characteristics;
        }
    }
}
