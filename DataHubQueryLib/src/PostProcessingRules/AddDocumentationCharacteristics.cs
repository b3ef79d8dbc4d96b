/*
 * Turns the bill-of-materials lines of one order into flat name/value characteristics for the
 * paper documents shipped with it: manuals, IPACs, test sample brochures and EC declarations.
 * Execute runs one populator per document kind. Each populator joins BOM items to materials, picks
 * the order's rows by keywords in the English short text, and appends to the caller's list a count
 * entry, then description, material number and quantity entries for each row. The populators share
 * only the list and the database context, so their call order just fixes the order of entries in
 * the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataHubCommon.Model;
using DataHubQueryLib.Interfaces;
using DataHubQueryLib.Model;

namespace DataHubQueryLib.PostProcessingRules
{
    /// <summary>
    /// Holds no state of its own, so every call of Execute queries the database afresh and appends
    /// new entries; running it twice on one list adds the same entries again.
    /// </summary>
    public class AddDocumentationCharacteristics : IPostProcessingRule
    {
        /// <summary>
        /// Appends to chars in place and returns nothing; the groups come out in the order manuals,
        /// IPACs, brochures, EC declarations.
        /// </summary>
        public void Execute(List<Characteristic> chars, string poNumber, DataHubEntities db, BallSizeQueryLib.BallSizeQueryInterface ballSize)
        {
            // The keyword filters overlap in places: a text holding both MANUAL and EC DEC lands
            // in both the manual group and the EC declaration group.
            PopulateManualCharacteristics(chars, poNumber, db);
            PopulateIpacCharacteristics(chars, poNumber, db);
            PopulateTestSampleBrochureCharacteristics(chars, poNumber, db);
            PopulateEcDecsCharacteristics(chars, poNumber, db);
        }

        /// <summary>
        /// Its output layout (count entry, then three entries per row) is repeated in all four
        /// populators, so a change to the entry layout has to be made in each of them.
        /// </summary>
        private void PopulateManualCharacteristics(List<Characteristic> chars, string poNumber, DataHubEntities db)
        {
            // The singular name keys the per-item entries and the plural name keys the count
            // entry; both are upper-cased with spaces turned to underscores before formatting, so
            // "Manuals" yields "MANUALS".
            var newMaterialTypeName = "Manual";
            var matchAppendString = "Manuals";

            // ToUpper inside the query runs on the database side, so matching ignores case. A null
            // short text fails every Contains test, so no null text reaches the loops below. The
            // filter drops IPAC (either spelling) and BROCHURE text, leaving those rows to their
            // own groups.
            var materialsAndRelatedBOMItems = db.RALREVAN_T_BomItems.Join(db.RALREVAN_T_Material, p => p.BOIT_MaterialNumber, d => d.MAT_Number, (bomitems, mat) => new { bomitems, mat })
                                                         .Where(t => t.bomitems.BOIT_BOHE_OrderNumber == poNumber
                                                             && (t.mat.MAT_ShortTextEN.ToUpper().Contains("MANUAL") || t.mat.MAT_ShortTextEN.ToUpper().Contains("ADDENDUM"))
                                                             && (!t.mat.MAT_ShortTextEN.ToUpper().Contains("IPAC") && !t.mat.MAT_ShortTextEN.ToUpper().Contains("I PAC"))
                                                             && (!t.mat.MAT_ShortTextEN.ToUpper().Contains("BROCHURE")));

            // ToList runs the joined query once and pulls only the three fields needed. The join
            // is inner, so a BOM line whose material number has no material row never appears. No
            // ordering is applied, so rows come back in whatever order the database returns.
            var materialDescriptions = (materialsAndRelatedBOMItems.Select(x => new { ShortText = x.mat.MAT_ShortTextEN, MaterialNumber = x.mat.MAT_Number, Quantity = x.bomitems.BOIT_Quantity })).ToList();

            // Counts joined rows, not distinct material numbers, so the same material on two BOM
            // lines counts as 2. With no match the entry is still added, with value "0".
            var documentCountValue = materialDescriptions.Count().ToString();
            // The count entry goes in before the items, so a group always contributes 1 + 3n
            // entries; two manuals give 7.
            chars.Add(new Characteristic()
            {
                Name = string.Format(CharacteristicConstants.CharacteristicsID_MaterialNumberOfUniqueTemplate, matchAppendString.ToUpper().Replace(" ", "_")),
                Description = string.Format("Number Of Unique {0}", matchAppendString),
                Value = documentCountValue,
                ValueDescription = documentCountValue
            });

            // One-based index shared by the three entries of each row, so the first manual's
            // description, number and quantity all carry 1.
            int count = 1;
            foreach (var materialDesc in materialDescriptions)
            {
                // Value and ValueDescription both get the raw short text as read from the
                // database.
                chars.Add(new Characteristic()
                {
                    Name = string.Format(CharacteristicConstants.CharacteristicsID_MaterialDescriptionTemplate, newMaterialTypeName.ToUpper().Replace(" ", "_"), count),
                    Description = string.Format("{0} {1} Description", newMaterialTypeName, count.ToString()),
                    Value = materialDesc.ShortText,
                    ValueDescription = materialDesc.ShortText
                });
                chars.Add(new Characteristic()
                {
                    Name = string.Format(CharacteristicConstants.CharacteristicsID_MaterialNumberTemplate, newMaterialTypeName.ToUpper().Replace(" ", "_"), count),
                    Description = string.Format("{0} {1} Material Number", newMaterialTypeName, count.ToString()),
                    Value = materialDesc.MaterialNumber,
                    ValueDescription = materialDesc.MaterialNumber
                });
                // Decimal.ToInt32 truncates toward zero, so a quantity of 2.9 shows as "2". It
                // throws OverflowException for a value outside the int range.
                chars.Add(new Characteristic()
                {
                    Name = string.Format(CharacteristicConstants.CharacteristicsID_MaterialQuantityTemplate, newMaterialTypeName.ToUpper().Replace(" ", "_"), count),
                    Description = string.Format("{0} {1} Quantity", newMaterialTypeName, count.ToString()),
                    Value = Decimal.ToInt32(materialDesc.Quantity).ToString(),
                    ValueDescription = Decimal.ToInt32(materialDesc.Quantity).ToString()
                });

                count = count + 1;
            }
        }

        /// <summary>
        /// Takes every text with IPAC or I PAC, whatever other words it holds, which is why the
        /// manual and brochure filters leave them out. Each row may be reported as the material its
        /// text points to, as traced below.
        /// </summary>
        private void PopulateIpacCharacteristics(List<Characteristic> chars, string poNumber, DataHubEntities db)
        {
            var newMaterialTypeName = "IPac";
            var matchAppendString = "IPacs";

            // Same join and order filter as the other groups. A null text fails the Contains test,
            // so ShortText is never null inside the loop.
            var materialsAndRelatedBOMItems = db.RALREVAN_T_BomItems.Join(db.RALREVAN_T_Material, p => p.BOIT_MaterialNumber, d => d.MAT_Number, (bomitems, mat) => new { bomitems, mat })
                                                         .Where(t => t.bomitems.BOIT_BOHE_OrderNumber == poNumber
                                                             && (t.mat.MAT_ShortTextEN.ToUpper().Contains("IPAC") || t.mat.MAT_ShortTextEN.ToUpper().Contains("I PAC")));

            var materialDescriptions = (materialsAndRelatedBOMItems.Select(x => new { ShortText = x.mat.MAT_ShortTextEN, MaterialNumber = x.mat.MAT_Number, Quantity = x.bomitems.BOIT_Quantity })).ToList();

            var documentCountValue = materialDescriptions.Count().ToString();
            chars.Add(new Characteristic()
            {
                Name = string.Format(CharacteristicConstants.CharacteristicsID_MaterialNumberOfUniqueTemplate, matchAppendString.ToUpper().Replace(" ", "_")),
                Description = string.Format("Number Of Unique {0}", matchAppendString),
                Value = documentCountValue,
                ValueDescription = documentCountValue
            });

            int count = 1;
            // For each row, the loop decides whether to report the IPAC row itself or the material
            // named by the last word of its text.
            foreach (var materialDesc in materialDescriptions)
            {
                bool poParsed = false;
                // The last space-separated word of the text is the candidate material number;
                // "IPAC FOR 700123" gives "700123". RemoveEmptyEntries stops trailing or doubled
                // spaces from yielding an empty last word.
                string[] bomItemDescSplit = materialDesc.ShortText.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                string newPoNumberString = bomItemDescSplit.LastOrDefault();
                int newPoNumber = 0;
                if (!string.IsNullOrEmpty(newPoNumberString))
                {
                    // TryParse only tests that the word is an integer within int range. A word
                    // like "700123A" or a twelve-digit number fails, and the row keeps its own
                    // data.
                    poParsed = int.TryParse(newPoNumberString, out newPoNumber);
                }

                string lookedUpMaterialNumber = "";
                string lookedUpMaterialDescription = "";
                if (poParsed)
                {
                    // The lookup matches on the original word, not the parsed int, so leading
                    // zeros are kept: "00700123" finds material "00700123", not "700123". One
                    // extra query runs for each row whose last word parses.
                    var oldIPACMaterialAndDescription = db.RALREVAN_T_Material.Where(mat => mat.MAT_Number == newPoNumberString).Select(x => new { ShortText = x.MAT_ShortTextEN, MaterialNumber = x.MAT_Number }).FirstOrDefault();
                    if (oldIPACMaterialAndDescription != null)
                    {
                        lookedUpMaterialNumber = oldIPACMaterialAndDescription.MaterialNumber;
                        lookedUpMaterialDescription = oldIPACMaterialAndDescription.ShortText;
                    }
                }

                // Both looked-up fields must be non-empty for the swap. A material found with an
                // empty number or short text falls back to the IPAC row's own text and number.
                if (!string.IsNullOrEmpty(lookedUpMaterialNumber) && !string.IsNullOrEmpty(lookedUpMaterialDescription))
                {
                    chars.Add(new Characteristic()
                    {
                        Name = string.Format(CharacteristicConstants.CharacteristicsID_MaterialDescriptionTemplate, newMaterialTypeName.ToUpper().Replace(" ", "_"), count),
                        Description = string.Format("{0} {1} Description", newMaterialTypeName, count.ToString()),
                        Value = lookedUpMaterialDescription,
                        ValueDescription = lookedUpMaterialDescription
                    });
                    chars.Add(new Characteristic()
                    {
                        Name = string.Format(CharacteristicConstants.CharacteristicsID_MaterialNumberTemplate, newMaterialTypeName.ToUpper().Replace(" ", "_"), count),
                        Description = string.Format("{0} {1} Material Number", newMaterialTypeName, count.ToString()),
                        Value = lookedUpMaterialNumber,
                        ValueDescription = lookedUpMaterialNumber
                    });
                    // The quantity always comes from the IPAC BOM line, even when the description
                    // and number come from the looked-up material.
                    chars.Add(new Characteristic()
                    {
                        Name = string.Format(CharacteristicConstants.CharacteristicsID_MaterialQuantityTemplate, newMaterialTypeName.ToUpper().Replace(" ", "_"), count),
                        Description = string.Format("{0} {1} Quantity", newMaterialTypeName, count.ToString()),
                        Value = Decimal.ToInt32(materialDesc.Quantity).ToString(),
                        ValueDescription = Decimal.ToInt32(materialDesc.Quantity).ToString()
                    });
                }
                else
                {
                    // The fallback writes the same three entries from the IPAC row itself, so
                    // entry names and indexes don't depend on whether the lookup succeeded.
                    chars.Add(new Characteristic()
                    {
                        Name = string.Format(CharacteristicConstants.CharacteristicsID_MaterialDescriptionTemplate, newMaterialTypeName.ToUpper().Replace(" ", "_"), count),
                        Description = string.Format("{0} {1} Description", newMaterialTypeName, count.ToString()),
                        Value = materialDesc.ShortText,
                        ValueDescription = materialDesc.ShortText
                    });
                    chars.Add(new Characteristic()
                    {
                        Name = string.Format(CharacteristicConstants.CharacteristicsID_MaterialNumberTemplate, newMaterialTypeName.ToUpper().Replace(" ", "_"), count),
                        Description = string.Format("{0} {1} Material Number", newMaterialTypeName, count.ToString()),
                        Value = materialDesc.MaterialNumber,
                        ValueDescription = materialDesc.MaterialNumber
                    });
                    chars.Add(new Characteristic()
                    {
                        Name = string.Format(CharacteristicConstants.CharacteristicsID_MaterialQuantityTemplate, newMaterialTypeName.ToUpper().Replace(" ", "_"), count),
                        Description = string.Format("{0} {1} Quantity", newMaterialTypeName, count.ToString()),
                        Value = Decimal.ToInt32(materialDesc.Quantity).ToString(),
                        ValueDescription = Decimal.ToInt32(materialDesc.Quantity).ToString()
                    });
                }

                count = count + 1;
            }
        }

        /// <summary>
        /// Picks texts with BROCHURE that contain neither IPAC nor I PAC. The manual filter
        /// excludes BROCHURE, so a brochure text that also holds MANUAL is counted only here.
        /// </summary>
        private void PopulateTestSampleBrochureCharacteristics(List<Characteristic> chars, string poNumber, DataHubEntities db)
        {
            // Entry names turn the spaces into underscores, giving TEST_SAMPLE_BROCHURE, while
            // descriptions keep them, as in "Test Sample Brochure 1 Quantity".
            var newMaterialTypeName = "Test Sample Brochure";
            var matchAppendString = "Test Sample Brochures";

            var materialsAndRelatedBOMItems = db.RALREVAN_T_BomItems.Join(db.RALREVAN_T_Material, p => p.BOIT_MaterialNumber, d => d.MAT_Number, (bomitems, mat) => new { bomitems, mat })
                                                         .Where(t => t.bomitems.BOIT_BOHE_OrderNumber == poNumber
                                                             && (t.mat.MAT_ShortTextEN.ToUpper().Contains("BROCHURE") && (!t.mat.MAT_ShortTextEN.ToUpper().Contains("IPAC") && !t.mat.MAT_ShortTextEN.ToUpper().Contains("I PAC"))));

            var materialDescriptions = (materialsAndRelatedBOMItems.Select(x => new { ShortText = x.mat.MAT_ShortTextEN, MaterialNumber = x.mat.MAT_Number, Quantity = x.bomitems.BOIT_Quantity })).ToList();

            var documentCountValue = materialDescriptions.Count().ToString();
            chars.Add(new Characteristic()
            {
                Name = string.Format(CharacteristicConstants.CharacteristicsID_MaterialNumberOfUniqueTemplate, matchAppendString.ToUpper().Replace(" ", "_")),
                Description = string.Format("Number Of Unique {0}", matchAppendString),
                Value = documentCountValue,
                ValueDescription = documentCountValue
            });

            int count = 1;
            foreach (var materialDesc in materialDescriptions)
            {
                chars.Add(new Characteristic()
                {
                    Name = string.Format(CharacteristicConstants.CharacteristicsID_MaterialDescriptionTemplate, newMaterialTypeName.ToUpper().Replace(" ", "_"), count),
                    Description = string.Format("{0} {1} Description", newMaterialTypeName, count.ToString()),
                    Value = materialDesc.ShortText,
                    ValueDescription = materialDesc.ShortText
                });
                chars.Add(new Characteristic()
                {
                    Name = string.Format(CharacteristicConstants.CharacteristicsID_MaterialNumberTemplate, newMaterialTypeName.ToUpper().Replace(" ", "_"), count),
                    Description = string.Format("{0} {1} Material Number", newMaterialTypeName, count.ToString()),
                    Value = materialDesc.MaterialNumber,
                    ValueDescription = materialDesc.MaterialNumber
                });
                chars.Add(new Characteristic()
                {
                    Name = string.Format(CharacteristicConstants.CharacteristicsID_MaterialQuantityTemplate, newMaterialTypeName.ToUpper().Replace(" ", "_"), count),
                    Description = string.Format("{0} {1} Quantity", newMaterialTypeName, count.ToString()),
                    Value = Decimal.ToInt32(materialDesc.Quantity).ToString(),
                    ValueDescription = Decimal.ToInt32(materialDesc.Quantity).ToString()
                });

                count = count + 1;
            }
        }

        /// <summary>
        /// Picks texts containing EC DEC or EU DEC and reports both under the EC Declaration names.
        /// This filter excludes nothing, so a text that also matches MANUAL, BROCHURE or IPAC
        /// appears both here and in that group.
        /// </summary>
        private void PopulateEcDecsCharacteristics(List<Characteristic> chars, string poNumber, DataHubEntities db)
        {
            var newMaterialTypeName = "EC Declaration";
            var matchAppendString = "EC Declarations";

            // "EC DEC" is matched as a substring including its space, so "ECDEC" does not match,
            // while "EC DECLARATION" and "EC DECL." do.
            var materialsAndRelatedBOMItems = db.RALREVAN_T_BomItems.Join(db.RALREVAN_T_Material, p => p.BOIT_MaterialNumber, d => d.MAT_Number, (bomitems, mat) => new { bomitems, mat })
                                                         .Where(t => t.bomitems.BOIT_BOHE_OrderNumber == poNumber
                                                             && (t.mat.MAT_ShortTextEN.ToUpper().Contains("EC DEC") || t.mat.MAT_ShortTextEN.ToUpper().Contains("EU DEC")));

            var materialDescriptions = (materialsAndRelatedBOMItems.Select(x => new { ShortText = x.mat.MAT_ShortTextEN, MaterialNumber = x.mat.MAT_Number, Quantity = x.bomitems.BOIT_Quantity })).ToList();

            var documentCountValue = materialDescriptions.Count().ToString();
            chars.Add(new Characteristic()
            {
                Name = string.Format(CharacteristicConstants.CharacteristicsID_MaterialNumberOfUniqueTemplate, matchAppendString.ToUpper().Replace(" ", "_")),
                Description = string.Format("Number Of Unique {0}", matchAppendString),
                Value = documentCountValue,
                ValueDescription = documentCountValue
            });

            // The index restarts at 1 in each group, so "EC Declaration 1" and "Manual 1" can both
            // exist, told apart by the type part of their names and descriptions.
            int count = 1;
            foreach (var materialDesc in materialDescriptions)
            {
                chars.Add(new Characteristic()
                {
                    Name = string.Format(CharacteristicConstants.CharacteristicsID_MaterialDescriptionTemplate, newMaterialTypeName.ToUpper().Replace(" ", "_"), count),
                    Description = string.Format("{0} {1} Description", newMaterialTypeName, count.ToString()),
                    Value = materialDesc.ShortText,
                    ValueDescription = materialDesc.ShortText
                });
                chars.Add(new Characteristic()
                {
                    Name = string.Format(CharacteristicConstants.CharacteristicsID_MaterialNumberTemplate, newMaterialTypeName.ToUpper().Replace(" ", "_"), count),
                    Description = string.Format("{0} {1} Material Number", newMaterialTypeName, count.ToString()),
                    Value = materialDesc.MaterialNumber,
                    ValueDescription = materialDesc.MaterialNumber
                });
                chars.Add(new Characteristic()
                {
                    Name = string.Format(CharacteristicConstants.CharacteristicsID_MaterialQuantityTemplate, newMaterialTypeName.ToUpper().Replace(" ", "_"), count),
                    Description = string.Format("{0} {1} Quantity", newMaterialTypeName, count.ToString()),
                    Value = Decimal.ToInt32(materialDesc.Quantity).ToString(),
                    ValueDescription = Decimal.ToInt32(materialDesc.Quantity).ToString()
                });

                count = count + 1;
            }
        }

        /// <summary>
        /// Returns a fresh empty list on each call, so this rule declares no other rules it depends
        /// on.
        /// </summary>
        public List<string> GetDependencies()
        {
            return new List<string>();
        }
    }
}
