/*
 * Formulas for type RC heads. The balance coil is 0 for every size, and the coil pitch is nonzero
 * only for short sides from 100 to 249. The feet offset width is derived from the Z dimension,
 * which is the reverse of the R, RB and RZ calculators. The Z dimension ignores its material
 * argument.
 */
using System;


namespace HeadDimensionsLib

{
    public static class Head_RC
    {
        public static float GetBalanceCoil(int Width, int Height)
        {
            return 0;
        }

        public static float GetCoilPitch(int Width, int Height)
        {
            // 短辺でコイルピッチの条件を変える
            int shortSide = Math.Min(Width, Height);

            float retVal;
            // Sample values per band: 120 gives 60, 180 gives 154 and 240 gives 82. Short sides
            // below 100, or 250 and above, give 0.
            if (shortSide >= 100 && shortSide < 150)
            {
                retVal = shortSide * 0.5f;
            }
            else if (shortSide >= 150 && shortSide < 200)
            {
                retVal = 0.3f * shortSide + 100;
            }
            else if (shortSide >= 200 && shortSide < 250)
            {
                retVal = -0.2f * shortSide + 130;
            }
            else
            {
                retVal = 0;
            }
            return retVal;
        }

        /// <summary>
        /// This returns int, unlike the other head types; the HeadDimensions constructor converts
        /// it implicitly to float.
        /// </summary>
        public static int GetFeetOffsetLength(int Width, int Height)
        {
            // (100 + 長手方向の長さ + 100)
            return 100 + Width + 100;
        }

        public static float GetFeetOffsetWidth(int Width, int Height)
        {
            // e.g. short side 300 gives a Z of 280, minus 50, which is 230. Short sides below 200
            // give 170.
            return Head_RC.GetZDimension(Width, Height, Material.SS) - 50f;
        }

        public static float GetZDimension(int Width, int Height, Material material)
        {
            // 短辺で距離の条件を変える
            int shortSide = Math.Min(Width, Height);

            float retVal;
            // Short sides below 200 give 220. No rounding is applied, so fractional results pass
            // through; e.g. 205 gives 223, and 300 gives 280.
            if (shortSide < 200)
            {
                retVal = 220;
            }
            else
            {
                retVal = 0.6f * shortSide + 100;
            }
            return retVal;
        }
    }
}
