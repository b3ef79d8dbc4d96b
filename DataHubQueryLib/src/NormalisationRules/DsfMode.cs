/*
 * Maps each DSF and MSF mode to the product lines that offer it and to its channel 1 and channel 2
 * flags, and answers lookups against that table. A characteristic value such as "PL" is turned
 * into a V5Line by GetLineFromCharacteristicValueString. Each lookup then tests that line against
 * every entry with HasFlag and returns the matching mode names in the order the dictionary
 * enumerates them. The channel variants add a HasChannel1 or HasChannel2 filter, and
 * GetNumberOfModesForLine counts the unfiltered result. The table is static, built once and read
 * by every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataHubQueryLib.NormalisationRules
{
    public static class V5DsfModeHelper
    {
        /// <summary>
        /// From a combination of V5Line, returns the available dsf modes, string version
        /// </summary>
        public static string[] GetAvailableModesForLine(V5Line line)
        {
            var availableModesForLines = new List<string>();
            foreach (var modeConfigurationPair in dsfModeLineConfiguration)
            {
                if (modeConfigurationPair.Value.AvailableLines.HasFlag(line))
                {
                    availableModesForLines.Add(Enum.GetName(typeof(V5DsfMode), modeConfigurationPair.Key));
                }
            }
            return availableModesForLines.ToArray();
        }

        /// <summary>
        /// For PlusLine this keeps D1, D2, D3 and S4, the Plus-line modes that have channel 1.
        /// </summary>
        public static string[] GetAvailableModesForLineChannel1(V5Line line)
        {
            var availableModesForLines = new List<string>();
            foreach (var modeConfigurationPair in dsfModeLineConfiguration)
            {
                if (modeConfigurationPair.Value.AvailableLines.HasFlag(line) && modeConfigurationPair.Value.HasChannel1)
                {
                    availableModesForLines.Add(Enum.GetName(typeof(V5DsfMode), modeConfigurationPair.Key));
                }
            }
            return availableModesForLines.ToArray();
        }

        /// <summary>
        /// For PlusLine this keeps D1, D2, D3, S1, S2 and S3; S4 is dropped because it has no
        /// channel 2.
        /// </summary>
        public static string[] GetAvailableModesForLineChannel2(V5Line line)
        {
            var availableModesForLines = new List<string>();
            foreach (var modeConfigurationPair in dsfModeLineConfiguration)
            {
                if (modeConfigurationPair.Value.AvailableLines.HasFlag(line) && modeConfigurationPair.Value.HasChannel2)
                {
                    availableModesForLines.Add(Enum.GetName(typeof(V5DsfMode), modeConfigurationPair.Key));
                }
            }
            return availableModesForLines.ToArray();
        }

        /// <summary>
        /// Builds the full name array only to count it: 7 for PlusLine, 11 for AdvancedLine.
        /// </summary>
        public static int GetNumberOfModesForLine(V5Line line)
        {
            return GetAvailableModesForLine(line).Length;
        }

        /// <summary>
        /// Matches SL, PL and AL in any letter case; any other text gives V5Line.Unknown, and value
        /// must not be null.
        /// </summary>
        public static V5Line GetLineFromCharacteristicValueString(string value)
        {
            if (value.ToUpperInvariant().Equals("SL"))
            {
                return V5Line.StandardLine;
            }

            if (value.ToUpperInvariant().Equals("PL"))
            {
                return V5Line.PlusLine;
            }

            if (value.ToUpperInvariant().Equals("AL"))
            {
                return V5Line.AdvancedLine;
            }

            return V5Line.Unknown;
        }

        /// <summary>
        /// Key is the mode; the constructor arguments are the lines offering it, then whether it
        /// has channel 1 and channel 2. No entry includes StandardLine.
        /// </summary>
        private static Dictionary<V5DsfMode, V5ModeConfiguration> dsfModeLineConfiguration = new Dictionary<V5DsfMode, V5ModeConfiguration>
        {
            //DSF can't exist in SL
            { V5DsfMode.D1, new V5ModeConfiguration(V5Line.PlusLine | V5Line.AdvancedLine, true, true) } ,
            { V5DsfMode.D2, new V5ModeConfiguration(V5Line.PlusLine | V5Line.AdvancedLine, true, true) } ,
            { V5DsfMode.D3, new V5ModeConfiguration(V5Line.PlusLine | V5Line.AdvancedLine, true, true) } ,
            { V5DsfMode.D4, new V5ModeConfiguration(V5Line.AdvancedLine, true, true) } ,
            { V5DsfMode.D5, new V5ModeConfiguration(V5Line.AdvancedLine, true, true) } ,
            //MSF
            { V5DsfMode.S1, new V5ModeConfiguration(V5Line.PlusLine | V5Line.AdvancedLine, false, true) },
            { V5DsfMode.S2, new V5ModeConfiguration(V5Line.PlusLine | V5Line.AdvancedLine, false, true) },
            { V5DsfMode.S3, new V5ModeConfiguration(V5Line.PlusLine | V5Line.AdvancedLine, false, true) },
            { V5DsfMode.S4, new V5ModeConfiguration(V5Line.PlusLine | V5Line.AdvancedLine, true, false) },
            { V5DsfMode.S5, new V5ModeConfiguration(V5Line.AdvancedLine, true, false) },
            { V5DsfMode.S6, new V5ModeConfiguration(V5Line.AdvancedLine, true, false) }
        };
    }

    /// <summary>
    /// Setters are private, so a configuration cannot change after construction and the shared
    /// table stays fixed.
    /// </summary>
    public class V5ModeConfiguration
    {
        public V5ModeConfiguration(V5Line availableLines, bool hasChannel1, bool hasChannel2)
        {
            AvailableLines = availableLines;
            HasChannel1 = hasChannel1;
            HasChannel2 = hasChannel2;
        }

        public V5Line AvailableLines { get; private set; }
        public bool HasChannel1 { get; private set; }
        public bool HasChannel2 { get; private set; }
    }

}
