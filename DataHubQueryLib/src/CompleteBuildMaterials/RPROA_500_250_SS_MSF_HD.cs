/*
 * Defines the RPROA complete-build material with a 500 by 250 mm aperture. The returned list is
 * the seventeen RPROABase entries plus width and height at the end, nineteen entries.
 */
using System.Collections.Generic;
using DataHubCommon.Model;
using DataHubQueryLib.Model;

namespace DataHubQueryLib.CompleteBuildMaterials
{
    public class RPROA_500_250_SS_MSF_HD : RPROABase, Interfaces.ICompleteBuildMaterial
    {
        public string MaterialNumber { get { return "28018099"; } }

        public override List<Characteristic> GetCharacteristics()
        {
            var characteristics = base.GetCharacteristics();

            // Appended after all base entries, width first; the base list carries no aperture, so
            // both names are unique.
            characteristics.AddRange(new List<Characteristic> {
                new Characteristic(){ Name = CharacteristicConstants.CharacteristicsID_ApertureWidth, Description = "ApertureWidth", Value = "500", ValueDescription = "500 mm" },
                new Characteristic(){ Name = CharacteristicConstants.CharacteristicsID_ApertureHeight, Description = "ApertureHeight", Value = "250", ValueDescription = "250 mm" },
            });

            return characteristics;
        }
    }
}
