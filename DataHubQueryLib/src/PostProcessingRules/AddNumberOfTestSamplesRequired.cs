/*
 * Appends one characteristic giving the number of test samples for a production order. The count
 * is chosen from the platform and head-type characteristics, with the aperture height, the
 * system-test flag and the order's customer number refining some cases. The customer number comes
 * from a database lookup on the order number. Platform cases are checked first and return early;
 * everything else falls into a chain keyed on head type that ends in a default of 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BallSizeQueryLib;
using DataHubCommon.Model;
using DataHubQueryLib.Interfaces;
using DataHubQueryLib.Model;

namespace DataHubQueryLib.PostProcessingRules
{
    public class AddNumberOfTestSamplesRequired : IPostProcessingRule
    {
        public void Execute(List<Characteristic> chars, string poNumber, DataHubEntities db, BallSizeQueryInterface ballSize)
        {
            const string description = "Number of Test Samples";

            // Each lookup takes the first entry whose upper-cased name equals the constant.
            // Platform and head type are dereferenced unconditionally below, so both entries must
            // be present or the rule throws.
            var platform = chars.Where(x => x.Name.ToUpper().Equals(CharacteristicConstants.CharacteristicsID_Platform)).FirstOrDefault();
            var headType = chars.Where(x => x.Name.ToUpper().Equals(CharacteristicConstants.CharacteristicsID_HeadType)).FirstOrDefault();
            // Aperture height is read only in the GF branches, so other head types work without
            // it.
            var apertureHeight = chars.Where(x => x.Name.ToUpper().Equals(CharacteristicConstants.CharacteristicsID_ApertureHeight)).FirstOrDefault();
            var sysTestReq = chars.Where(x => x.Name.ToUpper().Equals(CharacteristicConstants.CharacteristicsID_SystemTestRequired)).FirstOrDefault();
            bool TITDH3 = false;
            
            // Takes the first production order with this order number and projects only its
            // customer number; with no match, result is null and TITDH3 stays false.
            var result = db.RALREVAN_T_ProductionOrder.Where(poDetails => poDetails.PO_OrderNumber == poNumber).Select(poDetails => new { CustomerNumber = poDetails.PO_CustomerNumber }).FirstOrDefault();

            if (result != null)
            {
                var TITDH3CustomerNumberA = "0300944904";
                var TITDH3CustomerNumberB = "0300913467";
                var TITDH3CustomerNumberC = "0300853819";
                // Membership in this fixed set of three customer numbers sets TITDH3. That raises
                // the count to 6 for T and ST heads on F3 or F4 and for CON heads.
                if (result.CustomerNumber == TITDH3CustomerNumberA || result.CustomerNumber == TITDH3CustomerNumberB || result.CustomerNumber == TITDH3CustomerNumberC)
                { TITDH3 = true; }
            }

                // F48 gives 6 regardless of head type and returns immediately.
                if ( platform.Value == "F48")
            {
                int value = 6;
                chars.Add(new Characteristic()
                {
                    Name = CharacteristicConstants.CharacteristicsID_NumberOfTestSamples,
                    Description = description,
                    Value = value.ToString(),
                    ValueDescription = value.ToString()
                });
                return;
            }

            else if (platform.Value == "F4")
            {
                // On F4 and F3, R and RB heads give 5 and return; other head types leave this
                // chain and are tested again below.
                if (headType.Value == "R" || headType.Value == "RB")
                {
                    int value = 5;
                    chars.Add(new Characteristic()
                    {
                        Name = CharacteristicConstants.CharacteristicsID_NumberOfTestSamples,
                        Description = description,
                        Value = value.ToString(),
                        ValueDescription = value.ToString()
                    });
                    return;
                }
            }

            else if (platform.Value == "F3")
            {
                if (headType.Value == "R" || headType.Value == "RB")
                {
                    int value = 5;
                    chars.Add(new Characteristic()
                    {
                        Name = CharacteristicConstants.CharacteristicsID_NumberOfTestSamples,
                        Description = description,
                        Value = value.ToString(),
                        ValueDescription = value.ToString()
                    });
                    return;
                }
            }

            // Reached for every platform except F48, and for F3 or F4 only when the head is not R
            // or RB. F4 with T gives 5, or 6 for a TITDH3 customer; F4 with GF skips this block
            // and uses the head-type chain.
            if (platform.Value == "F3" || platform.Value == "F4")
            {
                if (headType.Value == "T" || headType.Value == "ST" )
                {
                    int value = 5;
                    if (TITDH3)
                    {
                        value = 6;
                    }
                    chars.Add(new Characteristic()
                    {
                        Name = CharacteristicConstants.CharacteristicsID_NumberOfTestSamples,
                        Description = description,
                        Value = value.ToString(),
                        ValueDescription = value.ToString()
                    });
                    return;
                }
            }

            // Convert.ToInt32 needs a plain integer string: "180" gives 5 samples, while "200" or
            // more gives 2. Heads on any platform not handled above land in this chain.
            if (headType.Value == "GF" && Convert.ToInt32(apertureHeight.Value) < 200)
            {
                int value = 5;
                chars.Add(new Characteristic()
                {
                    Name = CharacteristicConstants.CharacteristicsID_NumberOfTestSamples,
                    Description = description,
                    Value = value.ToString(),
                    ValueDescription = value.ToString()
                });
            }

            else if (headType.Value == "GF" && Convert.ToInt32(apertureHeight.Value) >= 200)
            {
                int value = 2;
                chars.Add(new Characteristic()
                {
                    Name = CharacteristicConstants.CharacteristicsID_NumberOfTestSamples,
                    Description = description,
                    Value = value.ToString(),
                    ValueDescription = value.ToString()
                });
            }

            else if (headType.Value == "P" || headType.Value == "HDS")
            {
                // P and HDS heads give 4 with no further conditions.
                int value = 4;
                chars.Add(new Characteristic()
                {
                    Name = CharacteristicConstants.CharacteristicsID_NumberOfTestSamples,
                    Description = description,
                    Value = value.ToString(),
                    ValueDescription = value.ToString()
                });
            }

            else if (headType.Value == "CON")
            {
                // CON heads give 0 unless TITDH3 is set, in which case they give 6.
                int value = 0;
                if (TITDH3)
                {
                    value = 6;
                }
                chars.Add(new Characteristic()
                {
                    Name = CharacteristicConstants.CharacteristicsID_NumberOfTestSamples,
                    Description = description,
                    Value = value.ToString(),
                    ValueDescription = value.ToString()
                });
            }

            else if (headType.Value == "PH")
            {
                int value = 2;
                // The value is compared case-sensitively with "Y"; the "N" default added by
                // AddSystemTestRequired keeps the count at 2.
                if (sysTestReq.Value == "Y")
                {
                    value = 0;
                }
                chars.Add(new Characteristic()
                {
                    Name = CharacteristicConstants.CharacteristicsID_NumberOfTestSamples,
                    Description = description,
                    Value = value.ToString(),
                    ValueDescription = value.ToString()
                });
            }

            else if (headType.Value == "JPN")
            {
                int value = 0;
                chars.Add(new Characteristic()
                {
                    Name = CharacteristicConstants.CharacteristicsID_NumberOfTestSamples,
                    Description = description,
                    Value = value.ToString(),
                    ValueDescription = value.ToString()
                });
            }

            else if (headType.Value == "CFIF")
            {
                // CFIF, FIF, GC, CMB and CPT each give 5 through separate branches with the same
                // body.
                int value = 5;
                chars.Add(new Characteristic()
                {
                    Name = CharacteristicConstants.CharacteristicsID_NumberOfTestSamples,
                    Description = description,
                    Value = value.ToString(),
                    ValueDescription = value.ToString()
                });
            }

            else if (headType.Value == "FIF")
            {
                int value = 5;
                chars.Add(new Characteristic()
                {
                    Name = CharacteristicConstants.CharacteristicsID_NumberOfTestSamples,
                    Description = description,
                    Value = value.ToString(),
                    ValueDescription = value.ToString()
                });
            }

            else if (headType.Value == "GC")
            {
                int value = 5;
                chars.Add(new Characteristic()
                {
                    Name = CharacteristicConstants.CharacteristicsID_NumberOfTestSamples,
                    Description = description,
                    Value = value.ToString(),
                    ValueDescription = value.ToString()
                });
            }

            else if (headType.Value == "CMB")
            {
                int value = 5;
                chars.Add(new Characteristic()
                {
                    Name = CharacteristicConstants.CharacteristicsID_NumberOfTestSamples,
                    Description = description,
                    Value = value.ToString(),
                    ValueDescription = value.ToString()
                });
            }

            else if (headType.Value == "CPT")
            {
                int value = 5;
                chars.Add(new Characteristic()
                {
                    Name = CharacteristicConstants.CharacteristicsID_NumberOfTestSamples,
                    Description = description,
                    Value = value.ToString(),
                    ValueDescription = value.ToString()
                });
            }

            else if (headType.Value == "RGF")
            {
                // RGF gives 2 unconditionally, unlike PHGF below, which drops to 0 when a system
                // test is required.
                int value = 2;
                chars.Add(new Characteristic()
                {
                    Name = CharacteristicConstants.CharacteristicsID_NumberOfTestSamples,
                    Description = description,
                    Value = value.ToString(),
                    ValueDescription = value.ToString()
                });
            }

            else if (headType.Value == "PHGF")
            {
                int value = 2;
                if (sysTestReq.Value == "Y")
                {
                    value = 0;
                }
                chars.Add(new Characteristic()
                {
                    Name = CharacteristicConstants.CharacteristicsID_NumberOfTestSamples,
                    Description = description,
                    Value = value.ToString(),
                    ValueDescription = value.ToString()
                });
            }
            else
            {
                // Any other head type gets 0, for example T on a platform other than F3 or F4.
                // Every path through the method adds exactly one entry.
                int value = 0;
                chars.Add (new Characteristic()
                {
                    Name = CharacteristicConstants.CharacteristicsID_NumberOfTestSamples,
                    Description = description,
                    Value = value.ToString(),
                    ValueDescription = value.ToString()
                });
            }
        }

        /// <summary>
        /// AddSystemTestRequired must run first so that the system-test entry read by the PH and
        /// PHGF branches exists.
        /// </summary>
        public List<string> GetDependencies()
        {
            return new List<string>() { "AddSystemTestRequired" };
        }
    }
}
