/*
 * Works out recommended ball size and sensitivity settings for a head, one result per frequency.
 * Initialise must run first: it loads the size table and seven equivalence tables into static
 * lists that every later lookup reads. If it has not run, those lists are null and the lookups
 * throw. GetV3V4Info and GetV45Info call GetBallInfo once per frequency. GetBallInfo builds a
 * lookup key in GetHeadCode and reads a raw size in GetAverageBallSize, then scales that size into
 * boost and full-speed targets. It then picks the smallest covering row from a table chosen by
 * head type and software version. Lookup failures come back as a BallSizeInfo carrying a reason
 * string rather than as exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BallSizeQueryLib.Interfaces;
using BallSizeQueryLib.Services;
using BallSizeQueryLib.Model;

namespace BallSizeQueryLib
{
  public static class BallSizeUtility
  {
    private static IBallSizeService _ballSizeService;
    /// <summary>
    /// Size rows matched by exact HeadCode string in GetAverageBallSize.
    /// </summary>
    private static List<BallSizeDTO> _foundBallSizes;
    /// <summary>
    /// Equivalence tables are searched by BallSize; their Ball and Sensitivity are nullable, and a
    /// null in a matched row turns the result into a no-data message.
    /// </summary>
    private static List<EquivJPN3DTO> _foundJPN3Equivs;
    private static List<EquivV12StainlessDTO> _foundV12StainlessEquivs;
    private static List<EquivV3StainlessDTO> _foundV3StainlessEquivs;
    private static List<EquivV12DTO> _foundV12Equivs;
    private static List<EquivV3DTO> _foundV3Equivs;
    private static List<EquivV4DTO> _foundV4Equivs;
    private static List<EquivV45DTO> _foundV45Equivs;
    
    /// <summary>
    /// Set true only after all eight loads succeed; no method in this class checks it before
    /// reading the lists.
    /// </summary>
    public static bool IsInitialised { get; private set; }

    public static void Initialise()
    {
      // Cleared first so a failed reload reports false; fields assigned before the failing call
      // keep the newly loaded data while later ones keep the earlier lists.
      IsInitialised = false;
      try
      {
        _ballSizeService = new BallSizeService();
        _foundBallSizes = _ballSizeService.GetBallSizes();
        _foundJPN3Equivs = _ballSizeService.GetEquivJPN3Sizes();
        _foundV12StainlessEquivs = _ballSizeService.GetEquivV12StainlessSizes();
        _foundV3StainlessEquivs = _ballSizeService.GetEquivV3StainlessSizes();
        _foundV12Equivs = _ballSizeService.GetEquivV12Sizes();
        _foundV3Equivs = _ballSizeService.GetEquivV3Sizes();
        _foundV4Equivs = _ballSizeService.GetEquivV4Sizes();
        _foundV45Equivs = _ballSizeService.GetEquivV45Sizes();
      }
      catch (Exception)
      {
        IsInitialised = false;
        // Bare throw keeps the original stack trace for the caller.
        throw;
      }
      IsInitialised = true;
    }

    /// <summary>
    /// Gets a list of ball size info for each frequency set on the specified head.
    /// </summary>
    /// <param name="headInfo">Info of the head to get Ball sizes for.</param>
    public static List<BallSizeInfo> GetV3V4Info(HeadDescription headInfo)
    {
      // Results follow Frequency1 to Frequency4 order and skip unset slots, so the list can be
      // empty and an index need not match a slot number.
      List<BallSizeInfo> returnValues = new List<BallSizeInfo>();

      if (headInfo.Frequency1.HasValue)
      {
        returnValues.Add(GetBallInfo(headInfo, headInfo.Frequency1.Value));
      }
      if (headInfo.Frequency2.HasValue)
      {
        returnValues.Add(GetBallInfo(headInfo, headInfo.Frequency2.Value));
      }
      if (headInfo.Frequency3.HasValue)
      {
        returnValues.Add(GetBallInfo(headInfo, headInfo.Frequency3.Value));
      }
      if (headInfo.Frequency4.HasValue)
      {
        returnValues.Add(GetBallInfo(headInfo, headInfo.Frequency4.Value));
      }
      return returnValues;
    }

    public static List<BallSizeInfo> GetV45Info(HeadDescription headInfo)
    {
       // Uses this fixed frequency set whatever the head's own frequency fields hold. Each value
       // matches a case in GetBallInfo's V45 switch. A frequency without a case gets the -1
       // sentinel and a "No Data Available" result.
       return new List<BallSizeInfo>()
       {
          GetBallInfo(headInfo, 25),
          GetBallInfo(headInfo, 100),
          GetBallInfo(headInfo, 200),
          GetBallInfo(headInfo, 300),
          GetBallInfo(headInfo, 400),
          GetBallInfo(headInfo, 600),
          GetBallInfo(headInfo, 800)
       };
    }

    /// <summary>
    /// Turns one head and frequency into a BallSizeInfo. The order of steps is: validate the
    /// frequency, get the base size, scale it into a boost size and a full-speed size, then pick
    /// equivalence rows. Every early exit returns a reason string instead of values.
    /// </summary>
    private static BallSizeInfo GetBallInfo(HeadDescription aHead, int frequency)
    {
      double fullBallSize;
      double boostBallSize;

      //if frequency is 0 or -1 and the head type needs a frequency then return an error.
      if (
        (frequency == -1 || frequency == 0 )
        && (aHead.HeadTypeCode != "F" && aHead.HeadTypeCode != "U")
      )
      {
        // F and U heads are exempt because GetHeadCode forces their frequency to 0 anyway.
        return new BallSizeInfo(frequency, "No frequency value");
      }    

      //get the base ball size, taking any adjustments for head types and version (pointed tips, 
      //tapered heads) into account
      double baseBallSize = GetAverageBallSize(aHead, frequency);

   	  //uninitalized values/device scales
      if (baseBallSize.CompareTo(0) == 0)
      {
        // Zero means no size row matched the head code, the matched row lacked the needed ball
        // column, or the stored size was zero; the multipliers in GetAverageBallSize keep zero at
        // zero.
        return new BallSizeInfo(frequency, "No data available for this head specification");
      }

      //head-type based upward ball size correction
      if (aHead.HeadTypeCode == "H")			      //pharma
      {
        // Boost is base times a type factor; for example a base of 2.0 gives 2.06 for H, 2.2 for C
        // and 2.4 for the default case.
        boostBallSize = baseBallSize * 1.03;
      }
      else if (aHead.HeadTypeCode == "A" && aHead.HeadVersionCode == "T")	//textile versions
      {
        boostBallSize = baseBallSize * 1.12;
      }
      else if (aHead.HeadTypeCode == "C") 	  //clean in place
      {
        boostBallSize = baseBallSize * 1.1;
      }
      else
      {
        boostBallSize = baseBallSize * 1.2;
      }

      if (aHead.HeadTypeCode == "F" && aHead.HeadVersionCode == "T" && boostBallSize > 1.2)
      {
        // Tapered F heads have their boost size capped at 1.2.
        boostBallSize = 1.2;
      }

      //convert to full ball size setting
      if (aHead.HeadFrequencyCode == "X" || aHead.HeadSoftwareVersion == "V45")
      {
        // For X-frequency or V45 heads the full size comes from the base, not the boost. For
        // example, a base of 2.0 at 300 gives 2.0 * 1.2 * 1.075 = 2.58. Any frequency without a
        // case gets the -1 sentinel.
        switch (frequency)
        {
          case 25:
          case 100:
          case 600:

            fullBallSize = baseBallSize * 1.3 * 1.075;
            break;
          case 300:
          case 400:

            fullBallSize = baseBallSize * 1.2 * 1.075;
            break;
          case 200:
          case 800:

            fullBallSize = baseBallSize * 1.5 * 1.075;
            break;
          default:
            fullBallSize = -1;
            break;
        }
      }
      else
      {
        // For example, a boost of 2.4 gives a full size of 2.4 / 0.87 ≈ 2.759.
        fullBallSize = boostBallSize / 0.87;   //non-V4.5 gain of 1 corresponds to 0.87 of setting
      }

      //if no data could be found, return an error of some kind
      if (fullBallSize.CompareTo(-1) == 0)
      {
        // Only the switch default above assigns the -1 sentinel.
        return new BallSizeInfo(frequency, "No Data Available");
      }

      // Sorting by BallSize and taking the first row at or above the target picks the smallest
      // covering entry. For example, with rows of 2.5, 2.6 and 2.8 and a target of 2.58, the 2.6
      // row is chosen. A target above every row gives null.
      if (aHead.HeadFrequencyCode == "X" || aHead.HeadSoftwareVersion == "V45")
      {
        /*
         * Note we don't check out of bounds, so we won't just return the last ball size if full ball size is too big
         * for the head electronics.
         */
        EquivV45DTO equivForFullSpeed = _foundV45Equivs.OrderBy(i => i.BallSize).FirstOrDefault(i => i.BallSize >= fullBallSize); //preference to first results if both > or =, since expect those values
        
		// This branch returns the full-speed values only, with no boost, and it runs before any
		// head-type or version branch.
		if (equivForFullSpeed == null || equivForFullSpeed.Ball == null || equivForFullSpeed.Sensitivity == null)
        {
          return new BallSizeInfo(frequency, "No Data Available");
        }
        
		//V45 electronics install in a head of any version should return Ball information stored in V45/V4.5
        //no choke between full ball and boost

        return new BallSizeInfo(frequency, equivForFullSpeed.Ball.Value, equivForFullSpeed.Sensitivity.Value);
      }

      // Ambient types N, T and U all use the JPN3 table.
      if (aHead.HeadTypeCode == "N" || aHead.HeadTypeCode == "T" || aHead.HeadTypeCode == "U")	//ambient
      {
        // The boost lookup runs for U heads too, but its result is only used for N and T.
        EquivJPN3DTO equivForFullSpeed = _foundJPN3Equivs.OrderBy(i => i.BallSize).FirstOrDefault(i => i.BallSize >= fullBallSize);
        EquivJPN3DTO equivForBoost = _foundJPN3Equivs.OrderBy(i => i.BallSize).FirstOrDefault(i => i.BallSize >= boostBallSize);

        if (equivForFullSpeed == null || equivForFullSpeed.Ball == null || equivForFullSpeed.Sensitivity == null)
        {
          return new BallSizeInfo(frequency, "No data available");  
        }
        
       	//check if it is already a JPN frequency converstion table
   		//no equiv for boost speed (means it's done), only need one set of results
        if (aHead.HeadTypeCode == "U")
        {
			    // U heads return full-speed values only, so a missing boost row does not fail
			    // them.
			    return new BallSizeInfo(frequency, equivForFullSpeed.Ball.Value, equivForFullSpeed.Sensitivity.Value);
        }

        if (equivForBoost == null || equivForBoost.Ball == null || equivForBoost.Sensitivity == null)
        {
          return new BallSizeInfo(frequency, "No data available");  
        }

        return new BallSizeInfo(frequency, equivForFullSpeed.Ball.Value, equivForFullSpeed.Sensitivity.Value, equivForBoost.Ball.Value, equivForBoost.Sensitivity.Value);
      }
      else if (aHead.HeadTypeCode == "H")	//pharma
      {
        // Pharma heads use the stainless tables. Any version besides 1, 2, 3 or V3 gets the pharma
        // unknown-version message, including V4.
        if (aHead.HeadSoftwareVersion == "1" || aHead.HeadSoftwareVersion == "2") //V1.2
        {
          EquivV12StainlessDTO equivForFullSpeed = _foundV12StainlessEquivs.OrderBy(i => i.BallSize).FirstOrDefault(i => i.BallSize >= fullBallSize);
          EquivV12StainlessDTO equivForBoost = _foundV12StainlessEquivs.OrderBy(i => i.BallSize).FirstOrDefault(i => i.BallSize >= boostBallSize);

          // Both the full-speed and boost rows must resolve with Ball and Sensitivity, or the
          // whole result is a no-data message.
          if (    equivForFullSpeed == null || equivForFullSpeed.Ball == null || equivForFullSpeed.Sensitivity == null
                  || equivForBoost == null || equivForBoost.Ball == null || equivForBoost.Sensitivity == null
          )
          {
            return new BallSizeInfo(frequency, "No data available");
          }
          return new BallSizeInfo(frequency, equivForFullSpeed.Ball.Value, equivForFullSpeed.Sensitivity.Value, equivForBoost.Ball.Value, equivForBoost.Sensitivity.Value);
        }
        else if (aHead.HeadSoftwareVersion == "3" || aHead.HeadSoftwareVersion == "V3") //V3.x
        {
          EquivV3StainlessDTO equivForFullSpeed = _foundV3StainlessEquivs.OrderBy(i => i.BallSize).FirstOrDefault(i => i.BallSize >= fullBallSize);
          EquivV3StainlessDTO equivForBoost = _foundV3StainlessEquivs.OrderBy(i => i.BallSize).FirstOrDefault(i => i.BallSize >= boostBallSize);

          if (    equivForFullSpeed == null || equivForFullSpeed.Ball == null || equivForFullSpeed.Sensitivity == null
                  || equivForBoost == null || equivForBoost.Ball == null || equivForBoost.Sensitivity == null)
          {
            return new BallSizeInfo(frequency, "No data available");
          }

          return new BallSizeInfo(frequency, equivForFullSpeed.Ball.Value, equivForFullSpeed.Sensitivity.Value, equivForBoost.Ball.Value, equivForBoost.Sensitivity.Value);
        }
        else
        {
          return new BallSizeInfo(frequency, "Unknown Version for Pharma");
        }
      }
      //all other head types
      else
      {
        // Non-pharma heads map versions 1 and 2 to the V1.2 table, 3, V3 and M31 to V3, and 4, V4
        // and M33 to V4.
        if (aHead.HeadSoftwareVersion == "1" || aHead.HeadSoftwareVersion == "2") //V1.2
        {	
          EquivV12DTO equivForFullSpeed = _foundV12Equivs.OrderBy(i => i.BallSize).FirstOrDefault(i => i.BallSize >= fullBallSize);
          EquivV12DTO equivForBoost = _foundV12Equivs.OrderBy(i => i.BallSize).FirstOrDefault(i => i.BallSize >= boostBallSize);

          if (    equivForFullSpeed == null || equivForFullSpeed.Ball == null || equivForFullSpeed.Sensitivity == null 
                  || equivForBoost == null || equivForBoost.Ball == null || equivForBoost.Sensitivity == null
          )
          {
            return new BallSizeInfo(frequency, "No data available");
          }

          return new BallSizeInfo(frequency, equivForFullSpeed.Ball.Value, equivForFullSpeed.Sensitivity.Value, equivForBoost.Ball.Value, equivForBoost.Sensitivity.Value);
        }
        else if (aHead.HeadSoftwareVersion == "3" || aHead.HeadSoftwareVersion == "V3" || aHead.HeadSoftwareVersion == "M31") //V3.x
        {
          EquivV3DTO equivForFullSpeed = _foundV3Equivs.OrderBy(i => i.BallSize).FirstOrDefault(i => i.BallSize >= fullBallSize);
          EquivV3DTO equivForBoost = _foundV3Equivs.OrderBy(i => i.BallSize).FirstOrDefault(i => i.BallSize >= boostBallSize);

          if (    equivForFullSpeed == null || equivForFullSpeed.Ball == null || equivForFullSpeed.Sensitivity == null
                  || equivForBoost == null || equivForBoost.Ball == null || equivForBoost.Sensitivity == null
          )
          {
            return new BallSizeInfo(frequency, "No data available");
          }
          return new BallSizeInfo(frequency, equivForFullSpeed.Ball.Value, equivForFullSpeed.Sensitivity.Value, equivForBoost.Ball.Value, equivForBoost.Sensitivity.Value);
        }
        else if (aHead.HeadSoftwareVersion == "4" || aHead.HeadSoftwareVersion == "V4" || aHead.HeadSoftwareVersion == "M33") //V4.x 
        {
          bool hasEDrive = aHead.HasEDrive;

          // With E-Drive, each covering row is replaced by the lower neighbour found in
          // FindNextSmallestBall.
          EquivV4DTO equivForFullSpeed = _foundV4Equivs.OrderBy(i => i.BallSize).FirstOrDefault(i => i.BallSize >= fullBallSize);
          if (hasEDrive)
          {
            //ED data is stored with choke ball size rather than setting ball = boost
            //Find next smallest ball size entry in the equivalent data (ball size x = ball size_setting for electronics with no E-Drive)
            equivForFullSpeed = FindNextSmallestBall(equivForFullSpeed);

          }

          EquivV4DTO equivForBoost = _foundV4Equivs.OrderBy(i => i.BallSize).FirstOrDefault(i => i.BallSize >= boostBallSize);
          if (hasEDrive)
          {
            equivForBoost = FindNextSmallestBall(equivForBoost);
          }

          // A null row here can come from the covering lookup itself, because FindNextSmallestBall
          // passes null through.
          if (equivForFullSpeed == null || equivForFullSpeed.Ball == null || equivForFullSpeed.Sensitivity == null
                  || equivForBoost == null || equivForBoost.Ball == null || equivForBoost.Sensitivity == null
          )
          {
            return new BallSizeInfo(frequency, "No data available");
          }
          return new BallSizeInfo(frequency, equivForFullSpeed.Ball.Value, equivForFullSpeed.Sensitivity.Value, equivForBoost.Ball.Value, equivForBoost.Sensitivity.Value);
        }
        else
        {
          return new BallSizeInfo(frequency, "Unknown Version");
        }
      }
    }

    /// <summary>
    /// Searches the V4 table for the row with the largest BallSize below the given row's that also
    /// has a smaller Ball. Rows whose Ball is null never pass the comparison. If no row qualifies,
    /// the input is returned unchanged. For example, with rows (2.4, 10), (2.5, 10) and (2.6, 11),
    /// an input of 2.6 yields 2.5, while an input of 2.5 yields itself.
    /// </summary>
    private static EquivV4DTO FindNextSmallestBall(EquivV4DTO normalSize)
    {
      if (normalSize == null)
      {
        return null;
      }
      var choke = _foundV4Equivs.Where(i => i.BallSize < normalSize.BallSize).OrderByDescending(i => i.BallSize).Where(i => i.Ball < normalSize.Ball).FirstOrDefault();
      if (choke != null)
      {
        return choke;
      }
      return normalSize;
    }

    /// <summary>
    /// Reads SSBall for H heads and FeBall for all others, using 0 when the row or the column is
    /// missing. Only the first matching modifier applies, so tapered heads never get a type factor.
    /// For example, a raw size of 2.0 on a non-tapered L head returns 2.64.
    /// </summary>
    private static double GetAverageBallSize(HeadDescription aHead, int? aFrequency)
    {
      string headCode = GetHeadCode(aHead, aFrequency);

      BallSizeDTO foundSize = _foundBallSizes.FirstOrDefault(i => i.HeadCode == headCode);

      double rawBallSize;
      if (foundSize == null)
      {
        rawBallSize = 0;
      }
      else if (aHead.HeadTypeCode == "H")
      {
        rawBallSize = foundSize.SSBall.HasValue ? foundSize.SSBall.Value : 0;
      }
      else
      {
        rawBallSize = foundSize.FeBall.HasValue ? foundSize.FeBall.Value : 0;
      }

      //apply ball size modifications
      if (aHead.HeadVersionCode == "T")   //tapered
      {
        // Tapered heads shrink the size rather than growing it: 2.0 becomes about 1.481.
        return rawBallSize / 1.35;
      }
      else if (aHead.HeadTypeCode == "B" && aHead.ApertureWidth > 0) //Vari-cone
      {
        return rawBallSize * 1.37;
      }
      else if (aHead.HeadTypeCode == "D" && aHead.ApertureWidth > 0) //Single Slot
      {
        return rawBallSize * 1.04;
      }
      else if (aHead.HeadTypeCode == "I" && aHead.ApertureWidth > 0) //Aperture
      {
        return rawBallSize * 1.14;
      }
      else if (aHead.HeadTypeCode == "V" && aHead.HeadLinerCode == "B")	//vertical jetting (C / B vertical jetting varic cone)
      {
        // Only V heads with liner B get this factor; other V heads fall through to the switch and
        // keep the raw size.
        return rawBallSize * 1.16;
      }
      else
      {
        switch (aHead.HeadTypeCode)
        {
          case "J": //die casting
            return rawBallSize * 1.23;
          case "L": //canning
            return rawBallSize * 1.32;
          case "P": //battery
            return rawBallSize * 1.41;
          case "R": //high cut 26/30KN
            return rawBallSize * 1.12;
          case "W": //120KN
            return rawBallSize * 1.24;
          default:
            break;
        }
      }

      return rawBallSize;
    }

    /// <summary>
    /// Builds the size-table key as a type letter, then a 4-digit frequency, then two 4-digit
    /// aperture sizes. For example, a B head with width 230 and height 130 at 300 becomes A, 0300,
    /// 0225, 0125. That is "A030002250125", after type remapping and 25-step rounding.
    /// </summary>
    private static string GetHeadCode(HeadDescription aHead, int? aFrequency)
    {
      if (aFrequency == null)
      {
        return null;
      }
      string headCode;
      string headType = aHead.HeadTypeCode;
      int frequency = aFrequency.Value;
      int apertureWidth = aHead.ApertureWidth;
      int apertureHeight = aHead.ApertureHeight;

      if (aHead.HeadTypeCode == "B" && aHead.ApertureWidth > 0 //Vari-cone
          || (aHead.HeadTypeCode == "D" && aHead.ApertureWidth > 0)   //Single slot
          || (new List<string>() { "I", "J", "K", "R", "W" }).Contains(aHead.HeadTypeCode)
      )
      {
        headType = "A";		//ap size matters on these
      }
      if (aHead.HeadTypeCode == "V" || (aHead.HeadTypeCode == "I" && aHead.ApertureWidth > 0))
      {
        headType = "M";		//ap size matters on these
      }
      if (aHead.HeadTypeCode == "L") //cans
      {
        headType = "B";
      }
      if (aHead.HeadTypeCode == "T") //Ambient
      {
        headType = "N";
      }
      if (aHead.HeadTypeCode == "P") //Battery
      {
        headType = "D";
      }

      if (aHead.HeadTypeCode == "F" || aHead.HeadTypeCode == "U") //Clean in place or JPN hybrid
      {
        // The type letter is left as F or U, so F heads still get the aperture rounding below.
        frequency = 0;	//this one doesn't have a frequency
      }

      // Rounding applies only to A and F codes; other types use exact dimensions. Height uses
      // 25-step rounding up to 300 for A or 350 for F and 50-step above that. Width uses exact
      // values under 100, 25-step values under 426, 50-step values under 901 and 100-step values
      // above, so 950 becomes 900.
      if (headType == "A" || headType == "F")
      {
        if (aHead.ApertureHeight < 100)
        {
          apertureHeight = aHead.ApertureHeight;
        }
        else if (aHead.ApertureHeight < (headType == "A" ? 301 : 351))
        {
          apertureHeight = aHead.ApertureHeight - (aHead.ApertureHeight % 25);
        }
        else
        {
          apertureHeight = aHead.ApertureHeight - (aHead.ApertureHeight % 50);
        }

        if (aHead.ApertureWidth < 100)
        {
          apertureWidth = aHead.ApertureWidth;
        }
        else if (aHead.ApertureWidth < 426)
        {
          apertureWidth = aHead.ApertureWidth - (aHead.ApertureWidth % 25);
        }
        else if (aHead.ApertureWidth < 901)
        {
          apertureWidth = aHead.ApertureWidth - (aHead.ApertureWidth % 50);
        }
        else
        {
          apertureWidth = aHead.ApertureWidth - (aHead.ApertureWidth % 100);
        }
      }

      // PadLeft only adds zeros, so values of five or more digits make a longer key.
      string apertureWidthString = apertureWidth.ToString().PadLeft(4, '0');
      string apertureHeightString = apertureHeight.ToString().PadLeft(4, '0');
      string frequencyString = frequency.ToString().PadLeft(4, '0');

      // This test uses the unrounded dimensions. Height is written before width for apertures
      // taller than 600 that are taller than they are wide, and for F heads with a positive width
      // less than the height.
      if (aHead.ApertureHeight > 600 && aHead.ApertureHeight > aHead.ApertureWidth
          || (aHead.HeadTypeCode == "F") && aHead.ApertureWidth > 0 && aHead.ApertureWidth < aHead.ApertureHeight) //2D clean-in-place
      {
        headCode = headType + frequencyString + apertureHeightString + apertureWidthString;
      }
      else
      {
        headCode = headType + frequencyString + apertureWidthString + apertureHeightString;
      }

      return headCode;
    }
  }
}
