/*
 * Formulas for type RZ heads keyed on the shorter side, with results rounded to whole numbers,
 * midpoint away from zero. Coil pitch and feet offset width are flat at small sizes and piecewise
 * linear above that. The Z dimension adds 2 times the material plus 32 to the feet offset width.
 * The balance coil is 0 for every size.
 */
using System;

namespace HeadDimensionsLib

{
    public static class Head_RZ
    {

        #region 

        public static float GetBalanceCoil(int Width, int Height)
        {
            return 0f;
        }

        public static float GetCoilPitch(int Width, int Height)
        {
            int shortSide = Math.Min(Width, Height);

            // 短辺でコイルピッチの条件を変える
            if (shortSide <= 150)
            {
                return 66f;
            }
            else if (shortSide <= 250)
            {
                return Convert.ToSingle(Math.Round(0.32f * shortSide + 22, MidpointRounding.AwayFromZero));
            }
            else if (shortSide <= 350)
            {
                return Convert.ToSingle(Math.Round(0.08f * shortSide + 84, MidpointRounding.AwayFromZero));
            }
            else if (shortSide <= 375)
            {
                return Convert.ToSingle(Math.Round(0.16f * shortSide + 56, MidpointRounding.AwayFromZero));
            }
            else
            {
                return Convert.ToSingle(Math.Round(0.292f * shortSide + 2.8f, MidpointRounding.AwayFromZero));
            }
        }

        public static float GetFeetOffsetLength(int Width, int Height)
        {
            // (100 + 長手方向の長さ + 100)
            return 100 + Width + 100;
        }

        public static float GetFeetOffsetWidth(int Width, int Height)
        {
            int shortSide = Math.Min(Width, Height);

            // 短辺で足オフセット幅の計算式を変える
            if (shortSide <= 150)
            {
                // The middle and upper formulas nearly meet at 250: 250 gives 381.7, which rounds
                // to 382, and 251 gives 382.48, which also rounds to 382. e.g. 200 gives 315 and
                // 300 gives 407.
                return 237;
            }
            else if (shortSide <= 250)
            {
                return Convert.ToSingle(Math.Round(1.332f * shortSide + 48.7f, MidpointRounding.AwayFromZero));
            }
            else
            {
                return Convert.ToSingle(Math.Round(0.4914f * shortSide + 259.14f, MidpointRounding.AwayFromZero));
            }
        }

        /// <summary>
        /// The feet offset width is already a whole number and the material term is an integer, so
        /// the outer rounding leaves the sum as it is; e.g. short side 200 with SS gives 315 + 38 =
        /// 353.
        /// </summary>
        public static float GetZDimension(int Width, int Height, Material material)
        {
            // 足オフセット幅でn マイラーを加味する
            return Convert.ToSingle(Math.Round(GetFeetOffsetWidth(Width, Height) + (2 * (int)material + 32), MidpointRounding.AwayFromZero));
        }

        #endregion
    }
}
