/*
 * Post-processing rule that runs only for platform values starting with "F5". It reads the head
 * type, aperture width and aperture height characteristics, computes head dimensions from them and
 * appends five derived characteristics to the same list. Every missing or unparsable input returns
 * early and leaves the list untouched. Execute returns nothing, so the caller sees its result only
 * through the list it passed in.
 */
using BallSizeQueryLib;
using DataHubCommon.Model;
using DataHubQueryLib.Interfaces;
using DataHubQueryLib.Model;
using HeadDimensionsLib;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace DataHubQueryLib.PostProcessingRules
{
    public class AddHeadDimensions : IPostProcessingRule
    {
        /// <summary>
        /// Each lookup upper-cases the characteristic name before comparing, so only an upper-case
        /// constant can match. FirstOrDefault takes the first entry when a name occurs more than
        /// once.
        /// </summary>
        public void Execute(List<Characteristic> chars, string poNumber, DataHubEntities db, BallSizeQueryInterface ballSize)
        {
            //get characteristics for column bundle head type, aperture width and aperture height
            Characteristic platform = chars.Where(x => x.Name.ToUpper().Equals(CharacteristicConstants.CharacteristicsID_Platform)).FirstOrDefault();
            //do not execute this rule if platform is missing or not F5
            if (platform == null || !platform.Value.StartsWith("F5"))
            {
                // Only the prefix is checked, so "F5" and "F5X" both pass, while a missing
                // platform or a value like "F4" ends the rule here.
                return;
            }

            // Construction type is optional; it is read only to remap RZ_SSAS below.
            Characteristic headType = chars.Where(x => x.Name.ToUpper().Equals(CharacteristicConstants.CharacteristicsID_HeadType)).FirstOrDefault();
            Characteristic apertureWidth = chars.Where(x => x.Name.ToUpper().Equals(CharacteristicConstants.CharacteristicsID_ApertureWidth)).FirstOrDefault();
            Characteristic apertureHeight = chars.Where(x => x.Name.ToUpper().Equals(CharacteristicConstants.CharacteristicsID_ApertureHeight)).FirstOrDefault();
            Characteristic constructionType = chars.Where(x => x.Name.ToUpper().Equals(CharacteristicConstants.CharacteristicsID_ConstructionType)).FirstOrDefault();
            
            //do not continue if headtype, width, or height are not found
            if (headType == null || apertureWidth == null || apertureHeight == null)
            {
                return;
            }

            //determine header type from string
            HeadType type;
            // Enum.TryParse here is case-sensitive and also accepts a numeric string, which
            // converts to the HeadType with that underlying value.
            if (Enum.TryParse<HeadType>(headType.Value, out type))
            {
                //special handling for RZ SS/AS make it RZ instead
                if (type == HeadType.RZ_SSAS)
                {
                    // RZ_SSAS becomes RZ only when the construction type exists and equals "RZ"
                    // exactly; otherwise RZ_SSAS is passed on unchanged.
                    if (constructionType != null && constructionType.Value == "RZ")
                    {
                        type = HeadType.RZ;
                    }
                }
                
            }
            else
            {
                return;
            }

            //parse width and height to int
            int width;
            // int.TryParse takes "1200" as 1200 but stops the rule on "1200.5" or "1200 mm"; a
            // sign and surrounding spaces are accepted.
            if (!int.TryParse(apertureWidth.Value, out width))
            {
                return;
            }
            int height;
            if (!int.TryParse(apertureHeight.Value, out height))
            {
                return;
            }

            //calculate head dimensions
            HeadDimensions dimensions;
            // Any exception from the HeadDimensions constructor ends the rule before anything is
            // added; NotImplementedException has its own catch but is handled the same way.
            try
            {
                dimensions = new HeadDimensions(type, width, height);
            }
            catch (NotImplementedException)
            {
                return;
            }
            catch(Exception)
            {
                return;
            }

            //add results to characteristics list
            chars.Add(new Characteristic()
            {
                Name = CharacteristicConstants.CharacteristicsID_CoilPitch,
                Description = "Coil Pitch",
                Value = dimensions.CoilPitchAsString,
                ValueDescription = dimensions.CoilPitchAsString
            });

            chars.Add(new Characteristic()
            {
                Name = CharacteristicConstants.CharacteristicsID_ZDimension,
                Description = "Z-Dimension",
                Value = dimensions.ZDimensionAsString,
                ValueDescription = dimensions.ZDimensionAsString
            });

            chars.Add(new Characteristic()
            {
                Name = CharacteristicConstants.CharacteristicsID_FeetOffsetWidth,
                Description = "Feet Offset (Width)",
                Value = dimensions.FeetOffsetWidthAsString,
                ValueDescription = dimensions.FeetOffsetWidthAsString
            });

            chars.Add(new Characteristic()
            {
                Name = CharacteristicConstants.CharacteristicsID_FeetOffsetLength,
                Description = "Feet Offset (Length)",
                Value = dimensions.FeetOffsetLengthAsString,
                ValueDescription = dimensions.FeetOffsetLengthAsString
            });

            // New entries go after existing ones, and entries already holding these names are not
            // replaced, so a later name lookup finds the earlier entry first.
            chars.Add(new Characteristic()
            {
                Name = CharacteristicConstants.CharacteristicsID_BalanceCoil,
                Description = "Balance Coil",
                Value = dimensions.BalanceCoilAsString,
                ValueDescription = dimensions.BalanceCoilAsString
            });
        }

        /// <summary>
        /// Returns a new empty list on each call, so a caller that changes the result cannot affect
        /// later calls.
        /// </summary>
        public List<string> GetDependencies()
        {
            //no depdentencies
            return new List<string>();
        }
    }
}
