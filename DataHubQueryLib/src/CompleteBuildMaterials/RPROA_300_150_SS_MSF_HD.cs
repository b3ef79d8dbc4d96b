/*
 * Defines the RPROA complete-build material with a 300 by 150 mm aperture. Its characteristics are
 * the RPROABase list of seventeen with width and height added at the end, nineteen entries.
 */
using System.Collections.Generic;
using DataHubCommon.Model;
using DataHubQueryLib.Model;

namespace DataHubQueryLib.CompleteBuildMaterials
{
    public class RPROA_300_150_SS_MSF_HD : RPROABase, Interfaces.ICompleteBuildMaterial
    {
        public string MaterialNumber { get { return "28018092"; } }

        public override List<Characteristic> GetCharacteristics()
        {
            var characteristics = base.GetCharacteristics();

            // Appended after the base entries, width then height; since RPROABase sets no
            // aperture, each name appears exactly once.
            characteristics.AddRange(new List<Characteristic> {
                new Characteristic(){ Name = CharacteristicConstants.CharacteristicsID_ApertureWidth, Description = "ApertureWidth", Value = "300", ValueDescription = "300 mm" },
                new Characteristic(){ Name = CharacteristicConstants.CharacteristicsID_ApertureHeight, Description = "ApertureHeight", Value = "150", ValueDescription = "150 mm" },
            });

            return characteristics;
        }
    }
}
