/*
 * Pairs several material numbers with one characteristic list, unlike ICompleteBuildMaterial's
 * single number.
 */
using DataHubCommon.Model;
using System.Collections.Generic;

namespace DataHubQueryLib.Interfaces
{
    public interface IFixedMaterial
    {
        List<string> MaterialNumbers { get; }

        List<Characteristic> GetCharacteristics();

    }
}
