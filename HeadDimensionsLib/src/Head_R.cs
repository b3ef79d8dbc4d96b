/*
 * Formulas for type R heads, mostly keyed on the shorter of width and height. The Z dimension is
 * built on the feet offset width, so a change to that formula also moves Z.
 */
using System;

namespace HeadDimensionsLib
{
    public static class Head_R
    {
        public static float GetBalanceCoil(int Width, int Height)
        {
            int shortSide = Math.Min(Width, Height);
            // The result is rounded to a whole number, midpoint away from zero; e.g. short side
            // 300 gives 123 + 111 = 234.
            return Convert.ToSingle(Math.Round(0.41f * shortSide + 111, MidpointRounding.AwayFromZero));
        }

        public static float GetCoilPitch(int Width, int Height)
        {
            // 短辺でコイルピッチの条件を変える
            int shortSide = Math.Min(Width, Height);

            float retVal;
            // For short sides below 100 the pitch is at least 50 (80 gives 80, 30 gives 50). From
            // 100 to 199 it is 100. From 200 up it is half the short side (300 gives 150).
            if (shortSide < 100)
            {
                retVal = Math.Max(50, shortSide);
            }
            else if (shortSide < 200)
            {
                retVal = 100;
            }
            else
            {
                retVal = shortSide * 0.5f;
            }
            return retVal;
        }

        /// <summary>
        /// A Width of 500 gives 700.
        /// </summary>
        public static float GetFeetOffsetLength(int Width, int Height)
        {
            // (100 + 長手方向の長さ + 100)
            return 100 + Width + 100;
        }

        public static float GetFeetOffsetWidth(int Width, int Height)
        {
            // (250 + 短辺) / 2 、ただし最小 237
            int shortSide = Math.Min(Width, Height);

            // The floor of 237 applies while the short side is 224 or less, since (250 + 224) / 2
            // = 237; e.g. 200 gives 225, which is raised to 237.
            return Math.Max(237f, (250f + shortSide) / 2);
        }

        /// <summary>
        /// e.g. short side 300 with SS gives 275 + 6 + 32 = 313.
        /// </summary>
        public static float GetZDimension(int Width, int Height, Material material)
        {
            // 足オフセット幅でnマイラーを加味する
            return Head_R.GetFeetOffsetWidth(Width, Height) + (2 * (float)material) + 32;
        }
    }
}
