/*
 * Defines one HDS complete-build material whose characteristics are the thirteen HDSBase entries
 * plus a 300/800 frequency text, fourteen in all.
 */
using System.Collections.Generic;
using DataHubCommon.Model;
using DataHubQueryLib.Model;

namespace DataHubQueryLib.CompleteBuildMaterials
{
    public class HDS_100_SS_HD_300_800_V3 : HDSBase, Interfaces.ICompleteBuildMaterial
    {
        public string MaterialNumber { get { return "28018129"; } }

        public override List<Characteristic> GetCharacteristics()
        {
            var characteristics = base.GetCharacteristics();

            // Added after the shared entries; HDSBase sets no frequency text, so this is the only
            // entry with that name.
            characteristics.AddRange( new List<Characteristic> {
                new Characteristic(){ Name = CharacteristicConstants.CharacteristicsID_FrequencyText, Description = "Frequency Text", Value = "300/800", ValueDescription = "300/800kHz" },
            });

            return characteristics;
        }
    }
}
