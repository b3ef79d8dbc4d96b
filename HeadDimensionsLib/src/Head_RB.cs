/*
 * Formulas for type RB heads keyed on the shorter side, with each result rounded to a whole
 * number, midpoint away from zero. The feet offset width is piecewise linear with slope 2. Above
 * 300 the subtracted constant grows by 50 per band, so the width steps down at each band edge. The
 * Z dimension adds the material allowance on top of the feet offset width.
 */
using System;

namespace HeadDimensionsLib
{
    public static class Head_RB
    {
        #region 

        public static float GetBalanceCoil(int Width, int Height)
        {
            int shortSide = Math.Min(Width, Height);
            // e.g. short side 200 gives 230 + 100 = 330.
            return Convert.ToSingle(Math.Round(1.15f * shortSide + 100, MidpointRounding.AwayFromZero));
        }

        public static float GetCoilPitch(int Width, int Height)
        {
            int shortSide = Math.Min(Width, Height);
            // e.g. short side 200 gives 148 + 19.3 = 167.3, which rounds to 167.
            return Convert.ToSingle(Math.Round(0.74f * shortSide + 19.3f, MidpointRounding.AwayFromZero));
        }

        public static float GetFeetOffsetLength(int Width, int Height)
        {
            // (100 + 長手方向の長さ + 100)
            return 100 + Width + 100;
        }

        public static float GetFeetOffsetWidth(int Width, int Height)
        {
            // 短手の長さで足オフセット幅の計算式を変える
            int shortSide = Math.Min(Width, Height);

            // 足オフセット幅は Int圏外にならないように丸める 
            if (shortSide <= 225f)
            {
                // The 406 floor applies while 2s - 44 is below 406, that is for short sides under
                // 225. At 225 both sides give 406, so this band meets the next one without a step.
                return Convert.ToSingle(Math.Round(Math.Max(2f * shortSide - 44f, 406f), MidpointRounding.AwayFromZero));
            }
            else if (shortSide <= 300f)
            {
                return Convert.ToSingle(Math.Round(2f * shortSide - 44f, MidpointRounding.AwayFromZero));
            }
            else if (shortSide <= 375f)
            {
                // The value steps down at the band edge: 300 gives 556, while 301 gives 508.
                return Convert.ToSingle(Math.Round(2f * shortSide - 94f, MidpointRounding.AwayFromZero));
            }
            else if (shortSide <= 400f)
            {
                return Convert.ToSingle(Math.Round(2f * shortSide - 144f, MidpointRounding.AwayFromZero));
            }
            else if (shortSide <= 500f)
            {
                return Convert.ToSingle(Math.Round(2f * shortSide - 194f, MidpointRounding.AwayFromZero));
            }
            else
            {
                // e.g. short side 600 gives 956.
                return Convert.ToSingle(Math.Round(2f * shortSide - 244f, MidpointRounding.AwayFromZero));
            }

        }

        /// <summary>
        /// e.g. short side 300 with SS gives 556 + 6 + 32 = 594.
        /// </summary>
        public static float GetZDimension(int Width, int Height, Material material)
        {
            // 足オフセット幅にnマイラーを加味する
            return Head_RB.GetFeetOffsetWidth(Width, Height) + (2 * (int)material) + 32;
        }

        #endregion
    }

}
