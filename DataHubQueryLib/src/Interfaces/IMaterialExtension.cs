/*
 * Pairs a list of material numbers with one characteristic list, the same shape as IFixedMaterial.
 */
using DataHubCommon.Model;
using System.Collections.Generic;

namespace DataHubQueryLib.Interfaces
{
    public interface IMaterialExtension
    {
        List<string> MaterialNumbers { get; }

        List<Characteristic> GetCharacteristics();

    }
}
