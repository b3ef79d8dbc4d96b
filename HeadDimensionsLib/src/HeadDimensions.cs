/*
 * Computes five head dimensions (feet offset width, feet offset length, coil pitch, Z dimension,
 * balance coil) from a head type plus integer width and height. The constructor picks one static
 * per-type calculator, calls all five of its methods once, and stores the results in get-only
 * properties, so an instance does not change after construction. Every branch passes Material.SS
 * for the Z dimension. Each value has a string twin formatted to one decimal place.
 */
using System;

namespace HeadDimensionsLib
{
    /// <summary>
    /// Only R, RZ, RB and RC have a branch in the HeadDimensions constructor; RZ_SSAS falls through
    /// to the throw.
    /// </summary>
    public enum HeadType
    {
        R,
        RZ,
        RB,
        RC,
        RZ_SSAS
    }

    /// <summary>
    /// The numeric values are used in arithmetic: the Z dimension methods of R, RB and RZ add 2
    /// times this value plus 32. SS therefore adds 38 and AL adds 42.
    /// </summary>
    public enum Material
    {
        SS = 3,
        AL = 5
    }

    public class HeadDimensions
    {
        public float FeetOffsetWidth { get; }

        public string FeetOffsetWidthAsString
        {
            get
            {
                // The "0.0" format rounds to one decimal and uses the current culture's decimal
                // separator.
                return this.FeetOffsetWidth.ToString("0.0");
            }
        }

        public float FeetOffsetLength { get; }

        public string FeetOffsetLengthAsString
        {
            get
            {
                return this.FeetOffsetLength.ToString("0.0");
            }
        }

        public float CoilPitch{ get; }

        public string CoilPitchAsString
        {
            get
            {
                return this.CoilPitch.ToString("0.0");
            }
        }

        public float ZDimension { get; }

        public string ZDimensionAsString
        {
            get
            {
                return this.ZDimension.ToString("0.0");
            }
        }

        public float BalanceCoil { get; }

        public string BalanceCoilAsString
        {
            get
            {
                return this.BalanceCoil.ToString("0.0");
            }
        }

        /// <summary>
        /// Width and Height are passed through unchanged. Most calculators use the shorter of the
        /// two, but feet offset length uses Width alone, whichever side is longer.
        /// </summary>
        public HeadDimensions(HeadType type, int Width, int Height)
        {
            if (type == HeadType.R)
            {
                this.FeetOffsetWidth = Head_R.GetFeetOffsetWidth(Width, Height);
                this.FeetOffsetLength = Head_R.GetFeetOffsetLength(Width, Height);
                this.CoilPitch = Head_R.GetCoilPitch(Width, Height);
                this.ZDimension = Head_R.GetZDimension(Width, Height, Material.SS);
                this.BalanceCoil = Head_R.GetBalanceCoil(Width, Height);
            }
            else if (type == HeadType.RB)
            {
                this.FeetOffsetWidth = Head_RB.GetFeetOffsetWidth(Width, Height);
                this.FeetOffsetLength = Head_RB.GetFeetOffsetLength(Width, Height);
                this.CoilPitch = Head_RB.GetCoilPitch(Width, Height);
                this.ZDimension = Head_RB.GetZDimension(Width, Height, Material.SS);
                this.BalanceCoil = Head_RB.GetBalanceCoil(Width, Height);
            }
            else if (type == HeadType.RZ)
            {
                this.FeetOffsetWidth = Head_RZ.GetFeetOffsetWidth(Width, Height);
                this.FeetOffsetLength = Head_RZ.GetFeetOffsetLength(Width, Height);
                this.CoilPitch = Head_RZ.GetCoilPitch(Width, Height);
                this.ZDimension = Head_RZ.GetZDimension(Width, Height, Material.SS);
                this.BalanceCoil = Head_RZ.GetBalanceCoil(Width, Height);
            }
            else if (type == HeadType.RC)
            {
                this.FeetOffsetWidth = Head_RC.GetFeetOffsetWidth(Width, Height);
                this.FeetOffsetLength = Head_RC.GetFeetOffsetLength(Width, Height);
                this.CoilPitch = Head_RC.GetCoilPitch(Width, Height);
                this.ZDimension = Head_RC.GetZDimension(Width, Height, Material.SS);
                this.BalanceCoil = Head_RC.GetBalanceCoil(Width, Height);
            }
            else
            {
                // RZ_SSAS reaches this line, and so does any integer cast to HeadType outside the
                // declared members.
                throw new NotImplementedException();
            }
        }
    }
}
