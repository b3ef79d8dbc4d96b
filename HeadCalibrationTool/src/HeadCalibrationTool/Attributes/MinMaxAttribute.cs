/*
 * Attribute holding a lower and upper bound plus an error message, with getters that read the
 * bounds back as double, float or uint.
 */
using System;

namespace HeadCalibrationTool.Attributes
{
    public class MinMaxAttribute : Attribute
    {
        /// <summary>
        /// Min and Max are stored as object, so each getter unboxes and works only when the boxed
        /// value is exactly that type: an int bound read as double throws InvalidCastException, and
        /// a null bound throws NullReferenceException.
        /// </summary>
        public object Min { get; set; }
        public object Max { get; set; }
        public string ErrorMessage { get; set; }

        public double GetMaxDoubleValue()
        {
            return (double)Max;
        }

        public double GetMinDoubleValue()
        {
            return (double)Min;
        }

        public float GetMaxFloatValue()
        {
            return (float)Max;
        }

        public float GetMinFloatValue()
        {
            return (float)Min;
        }

        public uint GetMaxUIntValue()
        {
            return (uint)Max;
        }

        public uint GetMinUIntValue()
        {
            return (uint)Min;
        }
    }
}
