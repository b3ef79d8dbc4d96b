namespace BallSizeQueryLib.Model
{
  /// <summary>
  /// Either a warning alone, or the full-speed Ball and Sensitivity with optional boost values.
  /// Values that were not set stay null.
  /// </summary>
  public class BallSizeInfo
  {
    public int Frequency { get; private set; }
    public double? Ball { get; private set; }
    public double? Sensitivity { get; private set; }
    public double? BoostBall { get; private set; }
    public double? BoostSensitivity { get; private set; }
    public string WarningMessage { get; private set; }

    /// <summary>
    /// Only this constructor sets WarningMessage. Consumers can check it for non-null to tell a
    /// failed lookup apart.
    /// </summary>
    public BallSizeInfo(int aFrequency, string aWarning)
    {
      Frequency = aFrequency;
      WarningMessage = aWarning;
    }

    /// <summary>
    /// Used for V45 and U heads, where there is no boost, so BoostBall and BoostSensitivity remain
    /// null.
    /// </summary>
    public BallSizeInfo(int aFrequency, double aBall, double aSensitivity)
    {
      Frequency = aFrequency;
      Ball = aBall;
      Sensitivity = aSensitivity;
    }

    public BallSizeInfo(int aFrequency, double aBall, double aSensitivity, double aBoostBall, double aBoostSensitivity)
    {
      Frequency = aFrequency;
      Ball = aBall;
      Sensitivity = aSensitivity;
      BoostBall = aBoostBall;
      BoostSensitivity = aBoostSensitivity;
    }
  }
}
