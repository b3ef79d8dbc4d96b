/*
 * Pairs a single material number with the characteristic list that describes it.
 */
using DataHubCommon.Model;
using System.Collections.Generic;

namespace DataHubQueryLib.Interfaces
{
    public interface ICompleteBuildMaterial
    {
        string MaterialNumber { get; }

        List<Characteristic> GetCharacteristics();
    }
}
