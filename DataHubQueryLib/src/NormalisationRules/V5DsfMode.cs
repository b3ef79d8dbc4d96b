/*
 * Eleven int-backed modes, valued in order from 0 (D1) to 10 (S6).
 */
#pragma warning disable CS1591

namespace DataHubQueryLib.NormalisationRules
{
    public enum V5DsfMode : int
    {
        D1, D2, D3, D4, D5, S1, S2, S3, S4, S5, S6
    }
}
