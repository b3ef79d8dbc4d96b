/*
 * Data records for the ball-size lookups. Seven equivalence classes share one shape: an integer ID
 * and three nullable doubles named BallSize, Ball and Sensitivity. BallSizeDTO instead pairs a
 * string head code with nullable FeBall and SSBall values. BallSizeService creates these records
 * from its XML resources, one list per class.
 */
using BallSizeQueryLib.Helpers;

namespace BallSizeQueryLib.Model
{
	/// <summary>
	/// One row of the JPN3 equivalence table. A double stays null when its XML element is absent,
	/// so null means "no value", not zero.
	/// </summary>
	public class EquivJPN3DTO
	{
		public int ID { get; set; }
		public double? BallSize { get; set; }
		public double? Ball { get; set; }
		public double? Sensitivity { get; set; }

		/// <summary>
		/// ID starts at NullValues.NullInt and the doubles start null. A record made outside the
		/// service therefore carries no measurements until each property is assigned.
		/// </summary>
		public EquivJPN3DTO()
		{
			ID = NullValues.NullInt;
			BallSize = null;
			Ball = null;
			Sensitivity = null;
		}
	}

	/// <summary>
	/// Has the same four members and defaults as EquivJPN3DTO. GetEquivV12StainlessSizes fills it
	/// from the stainless V1/V2 resource.
	/// </summary>
	public class EquivV12StainlessDTO
	{
		public int ID { get; set; }
		public double? BallSize { get; set; }
		public double? Ball { get; set; }
		public double? Sensitivity { get; set; }

		public EquivV12StainlessDTO()
		{
			ID = NullValues.NullInt;
			BallSize = null;
			Ball = null;
			Sensitivity = null;
		}
	}

	public class EquivV3StainlessDTO
	{
		public int ID { get; set; }
		public double? BallSize { get; set; }
		public double? Ball { get; set; }
		public double? Sensitivity { get; set; }

		public EquivV3StainlessDTO()
		{
			ID = NullValues.NullInt;
			BallSize = null;
			Ball = null;
			Sensitivity = null;
		}
	}

	public class EquivV12DTO
	{
		public int ID { get; set; }
		public double? BallSize { get; set; }
		public double? Ball { get; set; }
		public double? Sensitivity { get; set; }

		public EquivV12DTO()
		{
			ID = NullValues.NullInt;
			BallSize = null;
			Ball = null;
			Sensitivity = null;
		}
	}

	public class EquivV3DTO
	{
		public int ID { get; set; }
		public double? BallSize { get; set; }
		public double? Ball { get; set; }
		public double? Sensitivity { get; set; }

		public EquivV3DTO()
		{
			ID = NullValues.NullInt;
			BallSize = null;
			Ball = null;
			Sensitivity = null;
		}
	}

	public class EquivV4DTO
	{
		public int ID { get; set; }
		public double? BallSize { get; set; }
		public double? Ball { get; set; }
		public double? Sensitivity { get; set; }

		public EquivV4DTO()
		{
			ID = NullValues.NullInt;
			BallSize = null;
			Ball = null;
			Sensitivity = null;
		}
	}

	public class EquivV45DTO
	{
		public int ID { get; set; }
		public double? BallSize { get; set; }
		public double? Ball { get; set; }
		public double? Sensitivity { get; set; }

		public EquivV45DTO()
		{
			ID = NullValues.NullInt;
			BallSize = null;
			Ball = null;
			Sensitivity = null;
		}
	}

	/// <summary>
	/// One row of the plain ball-size table, keyed by HeadCode rather than a numeric ID.
	/// </summary>
	public class BallSizeDTO
	{
		public string HeadCode { get; set; }
		public double? FeBall { get; set; }
		public double? SSBall { get; set; }

		/// <summary>
		/// HeadCode starts at NullValues.NullString, and both ball values start null until
		/// assigned.
		/// </summary>
		public BallSizeDTO()
		{
			HeadCode = NullValues.NullString;
			FeBall = null;
			SSBall = null;
		}
	}
}
