/*
 * Shared sentinel values that mark a missing value: a type's minimum, an empty Guid, or a null
 * string.
 */
using System;

namespace BallSizeQueryLib.Helpers {
	public class NullValues {
		public static DateTime NullDateTime = DateTime.MinValue;
		public static Guid NullGuid = Guid.Empty;
		
		public static int NullInt = Int32.MinValue;

		public static float NullFloat = System.Single.MinValue;
		
		public static Decimal NullDecimal = Decimal.MinValue;
		
		public static string NullString = null;
	}
}
