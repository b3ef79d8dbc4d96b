/*
 * Maps one material number to an empty characteristic list. Both members build a new list on every
 * call, so a caller may change what it receives without affecting later calls.
 */
using DataHubCommon.Model;
using DataHubQueryLib.Interfaces;
using DataHubQueryLib.Model;
using System.Collections.Generic;

namespace DataHubQueryLib.FixedMaterials
{
    public class LANVARENHyper5_2 : IFixedMaterial
    {
        public List<string> MaterialNumbers
        {
            get
            {
                return new List<string> { "28020022" };
            }
        }

        public List<Characteristic> GetCharacteristics()
        {
            return new List<Characteristic>();
        }
    }
}
