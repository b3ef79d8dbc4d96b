/*
 * Exercises the characteristic stages one at a time on hand-built lists: the corrector, the
 * normaliser, the extender and the two material catalogues. Lists are built with Char, read back
 * with ValueOf and compared whole with Snapshot. This lets a test show that a stage changed what
 * it should, and that a clean input or a second pass changes nothing. The corrector, normaliser
 * and extender edit the list passed to them, so assertions read the same variable after the call.
 */
using System.Collections.Generic;
using System.Linq;
using DataHubCommon.Model;
using DataHubQueryLib;
using DataHubQueryLib.Model;
using Xunit;

namespace Backend.Tests
{
    public class CharacteristicPipelineTests
    {
        /// <summary>
        /// Description always copies the name and ValueDescription falls back to the value, so only
        /// characteristics whose text differs from their value need the third argument.
        /// </summary>
        private static Characteristic Char(string name, string value, string valueDescription = null)
        {
            return new Characteristic { Name = name, Description = name, Value = value, ValueDescription = valueDescription ?? value };
        }

        /// <summary>
        /// Single throws when the name is missing or appears twice, so every ValueOf assertion also
        /// checks that the stage left exactly one characteristic of that name.
        /// </summary>
        private static string ValueOf(List<Characteristic> chars, string name)
        {
            return chars.Single(c => c.Name == name).Value;
        }

        /// <summary>
        /// Flattens each entry to name=value/valueDescription in list order, so comparing two
        /// snapshots catches renames, value edits, additions, removals and reordering alike.
        /// </summary>
        private static List<string> Snapshot(List<Characteristic> chars)
        {
            return chars.Select(c => c.Name + "=" + c.Value + "/" + c.ValueDescription).ToList();
        }

        [Fact]
        public void CorrectorAppliesErrataAndLeavesCleanListsAlone()
        {
            var chars = new List<Characteristic> { Char("Z_APERT_01", "REC"), Char("Z_FREQ_02", "MSF"), Char("Z_SW_01", "F5") };
            new CharacteristicCorrector().CorrectCharacteristics(chars, "PO1");

            // Two corrections are expected. Z_SW_01 goes from F5 to F48, and the first entry,
            // Z_APERT_01 = REC, is renamed in place to the head-type name with value R while
            // keeping index 0.
            Assert.Equal("F48", ValueOf(chars, "Z_SW_01"));
            Assert.Equal(CharacteristicConstants.CharacteristicsID_HeadType, chars[0].Name);
            Assert.Equal("R", chars[0].Value);

            // A list without those values must come through untouched, with the same names,
            // values, descriptions and order.
            var clean = new List<Characteristic> { Char("Z_TYPE_01", "GF"), Char("Z_FREQ_02", "300"), Char("Z_SW_01", "F4") };
            var before = Snapshot(clean);
            new CharacteristicCorrector().CorrectCharacteristics(clean, "PO1");
            Assert.Equal(before, Snapshot(clean));
        }

        [Fact]
        public void NormaliserBuildsTheStandardNamesAndIsStableOnItsOwnResult()
        {
            // Height arrives twice, as SU_HEIGHT_01 = 999 and SU_HIGHNS_01 = 350. The test expects
            // 350 as the aperture height and no HIGHNS entry left, so the HIGHNS value wins and is
            // folded in. Width "1,200 mm" is expected to come out as the bare number 1200.
            var chars = new List<Characteristic>
            {
                Char("SU_TYPE_01", "R", "Ferrous Rectangular"),
                Char("SU_FREQ_01", "300", "300 kHz"),
                Char("SU_VERS_01", "SIG", "Signature"),
                Char("SU_SW_01", "F3"),
                Char("SU_WIDTH_01", "1,200 mm"),
                Char("SU_HEIGHT_01", "999"),
                Char("SU_HIGHNS_01", "350"),
            };
            var normaliser = new CharacteristicNormaliser();
            normaliser.NormaliseCharacteristics(chars, "PO1");

            Assert.Equal("F3", ValueOf(chars, CharacteristicConstants.CharacteristicsID_Platform));
            Assert.Equal("300", ValueOf(chars, CharacteristicConstants.CharacteristicsID_FrequencyText));
            Assert.Equal("1", ValueOf(chars, CharacteristicConstants.CharacteristicsID_NumberOfFrequencies));
            Assert.Equal("1200", ValueOf(chars, CharacteristicConstants.CharacteristicsID_ApertureWidth));
            Assert.Equal("350", ValueOf(chars, CharacteristicConstants.CharacteristicsID_ApertureHeight));
            Assert.Equal("FIF", ValueOf(chars, CharacteristicConstants.CharacteristicsID_HeadType));
            // SU_VERS_01 is found by its value because only its prefix changes: the name becomes
            // CHARACTERISTIC_VERS_01 while SIG stays.
            Assert.Equal("CHARACTERISTIC_VERS_01", chars.Single(c => c.Value == "SIG").Name);
            Assert.DoesNotContain(chars, c => c.Name.Contains("HIGHNS") || c.Name.Contains("_FREQ_"));

            // The second run reuses the same instance on its own output and must change nothing,
            // so every rule has to accept the standard names it produced.
            var before = Snapshot(chars);
            normaliser.NormaliseCharacteristics(chars, "PO1");
            Assert.Equal(before, Snapshot(chars));
        }

        [Fact]
        public void ExtenderAddsCharacteristicsOnlyForListedMaterials()
        {
            var chars = new List<Characteristic> { Char("Z_TYPE_01", "HDS") };
            var extender = new CharacteristicExtender();

            // SystemTestRequired is expected at index 0, ahead of the existing Z_TYPE_01, and the
            // count going from 1 to 2 shows exactly one entry is added.
            extender.ExtendCharacteristics(chars, "28015476");
            Assert.Equal(CharacteristicConstants.CharacteristicsID_SystemTestRequired, chars[0].Name);
            Assert.Equal(2, chars.Count);

            extender.ExtendCharacteristics(chars, "99999999");
            Assert.Equal(2, chars.Count);
        }

        [Fact]
        public void MaterialCataloguesDeriveCharacteristicsFromKnownMaterialNumbers()
        {
            // Each catalogue knows its own numbers and not the other's: 28019241 is only fixed,
            // 28018128 only complete-build, and an unknown number gives an empty list rather than
            // an exception.
            var fixedCatalog = new FixedMaterialsCatalog();
            var tsa = fixedCatalog.GetCharacteristics("28019241");
            Assert.Equal("700", ValueOf(tsa, CharacteristicConstants.CharacteristicsID_ApertureWidth));
            Assert.Equal("F45T", ValueOf(tsa, CharacteristicConstants.CharacteristicsID_Platform));
            Assert.False(fixedCatalog.ContainsFixedMaterialDefinition("28018128"));

            var completeCatalog = new CompleteBuildMaterialsCatalog();
            var hds = completeCatalog.GetCharacteristics("28018128");
            Assert.Equal("HDS", ValueOf(hds, CharacteristicConstants.CharacteristicsID_HeadType));
            Assert.Equal("100/300", ValueOf(hds, CharacteristicConstants.CharacteristicsID_FrequencyText));
            Assert.False(completeCatalog.ContainsCompleteBuildMaterialDefinition("28019241"));
            Assert.Empty(completeCatalog.GetCharacteristics("99999999"));
        }
    }
}
