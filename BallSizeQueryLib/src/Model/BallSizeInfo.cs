namespace BallSizeQueryLib.Model
{
	/// <summary>
	/// Result for one frequency. When HasValue is false the size and sensitivity fields are zero
	/// and NoValueReason explains why.
	/// Either a warning alone, or the full-speed Ball and Sensitivity with optional boost values.
	/// Values that were not set stay null.
	/// </summary>
	public class BallSizeInfo
	{
        #region Properties

        public bool HasValue { get; set; }
        public string NoValueReason { get; set; }
        public int ApplicableFrequency { get; set; }
        public bool HasBoost { get; set; }
        public double FullSize { get; set; }
        public double FullSensitivity { get; set; }
        public double BoostSize { get; set; }
        public double BoostSensitivity { get; set; }

        public int Frequency { get; private set; }
        public double? Ball { get; private set; }
        public double? Sensitivity { get; private set; }
        public double? BoostBall { get; private set; }
        /// <summary>
        /// Only the no-value constructor sets WarningMessage. Consumers can check it for non-null
        /// to tell a failed lookup apart.
        /// </summary>
        public string WarningMessage { get; private set; }

        #endregion

        #region Constructors

        /// <summary>
        /// The default state is frequency 0 with no value and the reason "Empty".
        /// </summary>
        public BallSizeInfo() : this(0, "Empty")
        {

        }

        /// <summary>
        /// Boost fields stay zero and HasBoost false unless the five-argument constructor is used.
        /// Used for V45 and U heads, where there is no boost, so BoostBall remains null.
        /// </summary>
        public BallSizeInfo(int frequency, double fullSize, double fullSensitivity)
        {
            HasValue = true;
            NoValueReason = string.Empty;
            ApplicableFrequency = frequency;
            FullSize = fullSize;
            FullSensitivity = fullSensitivity;
            Frequency = frequency;
            Ball = fullSize;
            Sensitivity = fullSensitivity;
        }

        public BallSizeInfo(int frequency, double fullSize, double fullSensitivity,
            double boostSize, double boostSensitivity) : this(frequency, fullSize, fullSensitivity)
        {
            BoostSize = boostSize;
            BoostSensitivity = boostSensitivity;
            HasBoost = true;
            BoostBall = boostSize;
        }

        /// <summary>
        /// This goes through the value constructor first, so it has to reset HasValue afterwards.
        /// </summary>
        public BallSizeInfo(int frequency, string noValueReason) : this(frequency, 0, 0)
        {
            HasValue = false;
            NoValueReason = noValueReason;
            Ball = null;
            Sensitivity = null;
            WarningMessage = noValueReason;
        }

        #endregion

        /// <summary>
        /// Returns a string in standard format to print to a report or log
        /// </summary>
        public override string ToString()
        {
            return BallSizeText(this);
        }

        //**********
        //private methods
        //**********

        private string BallSizeText(BallSizeInfo theInfo)
        {
            var theString = string.Format("{0}kHz", theInfo.ApplicableFrequency);

            if (theInfo.HasValue)
            {
                // Example: 300, 1.5 and 80 give "300kHz Full: 1.5/80"; with boost 1.2 and 90 the
                // text continues " Boost: 1.2/90".
                theString += string.Format(" Full: {0}/{1}", theInfo.FullSize, theInfo.FullSensitivity);
                if (theInfo.HasBoost)
                {
                    theString += string.Format(" Boost: {0}/{1}", theInfo.BoostSize, theInfo.BoostSensitivity);
                }
            }
            else
            {
                // Reads this instance's reason instead of theInfo's; the two are the same only
                // because ToString passes this.
                theString += string.Format(" {0}", NoValueReason);
            }
            return theString;
        }
	}
}
