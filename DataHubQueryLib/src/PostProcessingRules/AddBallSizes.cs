/*
 * Appends minimum ball size and sensitivity characteristics for a production order, chosen by the
 * platform characteristic's value. The platform selects which ball-size query is called with the
 * order number. Each returned record adds full-size entries, boost entries or both, named from
 * templates by its frequency. An unlisted platform or a missing platform entry adds nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BallSizeQueryLib;
using BallSizeQueryLib.Model;
using DataHubCommon.Model;
using DataHubQueryLib.Interfaces;
using DataHubQueryLib.Model;

namespace DataHubQueryLib.PostProcessingRules
{
    public class AddBallSizes : IPostProcessingRule
    {
        public void Execute(List<Characteristic> chars, string poNumber, DataHubEntities db, BallSizeQueryInterface ballSize)
        {
            List<BallSizeInfo> ballSizes = new List<BallSizeInfo>();
            // Names are compared upper-cased against the constant with Equals, so only an exact
            // match counts, and only the first is used.
            var platformChar = chars.Where(x => x.Name.ToUpper().Equals(CharacteristicConstants.CharacteristicsID_Platform)).FirstOrDefault();
            if (platformChar != null)
            {
                // The switch compares the value case-sensitively; any platform not listed, such as
                // "F48", leaves ballSizes empty so the loop below adds nothing.
                switch (platformChar.Value)
                {
                    case "F3":
                    case "F4":
                        ballSizes = ballSize.GetV3V4Info(poNumber);
                        break;
                    case "F45":
                        ballSizes = ballSize.GetV45Info(poNumber);
                        break;
                    case "F5S": // F5S takes V3V4 values..?!
                        ballSizes = ballSize.GetV3V4Info(poNumber);
                        break;
                }
            }
            
            // New entries are appended to the end of chars and nothing existing is replaced, so
            // running the rule twice adds the same entries again.
            foreach (BallSizeInfo info in ballSizes)
            {
                // HasValue and HasBoost are checked independently, so a record adds zero, two or
                // four entries. Its frequency fills each template placeholder: a frequency of 300
                // puts 300 into both the name and the "(300kHz)" description.
                if (info.HasValue)
                {
                chars.Add(new Characteristic()
                {
                  Name = String.Format(CharacteristicConstants.CharacteristicsID_MinBallFullSizeTemplate, info.ApplicableFrequency),
                  Description = String.Format("Min Ball Full Size ({0}kHz)", info.ApplicableFrequency),
                  Value = info.FullSize.ToString(),
                  ValueDescription = info.FullSize.ToString()
                });
                chars.Add(new Characteristic()
                {
                  Name = String.Format(CharacteristicConstants.CharacteristicsID_MinBallFullSensTemplate, info.ApplicableFrequency),
                  Description = String.Format("Min Ball Full Sens ({0}kHz)", info.ApplicableFrequency),
                  Value = info.FullSensitivity.ToString(),
                  ValueDescription = info.FullSensitivity.ToString()
                });
                }
                if (info.HasBoost)
                {
                chars.Add(new Characteristic()
                {
                  Name = String.Format(CharacteristicConstants.CharacteristicsID_MinBallBoostSizeTemplate, info.ApplicableFrequency),
                  Description = String.Format("Min Ball Boost Size ({0}kHz)", info.ApplicableFrequency),
                  Value = info.BoostSize.ToString(),
                  ValueDescription = info.BoostSize.ToString()
                });
                chars.Add(new Characteristic()
                {
                  Name = String.Format(CharacteristicConstants.CharacteristicsID_MinBallBoostSensTemplate, info.ApplicableFrequency),
                  Description = String.Format("Min Ball Boost Sens ({0}kHz)", info.ApplicableFrequency),
                  Value = info.BoostSensitivity.ToString(),
                  ValueDescription = info.BoostSensitivity.ToString()
                });
                }
            }
        }

        public List<string> GetDependencies()
        {
            return new List<string>();
        }
    }
}
