/*
 * The values 1, 2 and 4 combine bitwise; Unknown, which is 0, means that no line is set.
 */
#pragma warning disable CS1591

using System;

namespace DataHubQueryLib.NormalisationRules
{
    [Flags]
    public enum V5Line
    {
        Unknown = 0,
        StandardLine = 1,
        PlusLine = 2,
        AdvancedLine = 4
    }
}
