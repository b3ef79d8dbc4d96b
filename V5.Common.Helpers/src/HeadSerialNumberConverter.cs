using System;

namespace V5.Common.Helpers
{
    /// <summary>
    /// Converts between the ten-character base-36 text form of a head serial number and a pair of
    /// 32-bit halves.
    /// </summary>
    public class HeadSerialNumberConverter
    {
        public static string ConvertUintsHeadSerialNumberToString(SerialNumberAsUints serialNumber)
        {
            // Combine the two uint values into a single long value
            long combinedValue = serialNumber.Serial0 + ((long)serialNumber.Serial1 << 32);

            // Convert the long value to a base36 ASCII byte array
            byte[] asciiBytes = new byte[10];
            for (int i = 0; i < asciiBytes.Length; i++)
            {
                // Yields '0'..'9' for 0-9; values 10-35 land past '9' and are shifted below.
                byte digit = (byte)((combinedValue % 36) + '0');

                if(digit > '9')
                {
                    // Skips the seven ASCII characters between '9' and 'A', so 10 becomes 'A' and
                    // 35 becomes 'Z'.
                    digit += 7;
                }

                // Digits are produced least significant first, so they are written from the right
                // end; short values are left-padded with '0'.
                asciiBytes[asciiBytes.Length - 1 - i] = digit;
                combinedValue /= 36;
            }

            // Convert the ASCII bytes to a string
            string ascii = System.Text.Encoding.UTF8.GetString(asciiBytes, 0, asciiBytes.Length);

            return ascii;
        }

        public static SerialNumberAsUints ConvertStringHeadSerialNumberToUintsArray(string headSerialNumber)
        {
            // Convert the ASCII string to a byte array
            byte[] asciiBytes = System.Text.Encoding.UTF8.GetBytes(headSerialNumber);

            // Convert the base36 ASCII bytes to a long value
            long combinedValue = 0;
            // Only upper-case 0-9 and A-Z are accepted; parsing stops at the first other
            // character, keeping the value of the prefix read so far.
            for (int i = 0; i < headSerialNumber.Length; i++)
            {
                byte digit = asciiBytes[i];
                if (digit >= '0' && digit <= '9')
                {
                    combinedValue = (combinedValue * 36) + (digit - '0');
                }
                else if (digit >= 'A' && digit <= 'Z')
                {
                    combinedValue = (combinedValue * 36) + (digit - 'A' + 10);
                }
                else
                {
                    // Invalid character
                    break;
                }
            }

            // Split the long value into two uint values
            uint serial0 = (uint)combinedValue;
            // Bits above 63 are lost if the text is longer than about twelve characters, since the
            // long overflows silently.
            uint serial1 = (uint)(combinedValue >> 32);

            // Create a new SerialNumberAsUints with the two uint values
            return new SerialNumberAsUints
            {
                Serial0 = serial0,
                Serial1 = serial1
            };
        }
    }
}
