/*
 * Holds a serial number split into two unsigned 32-bit halves.
 */
namespace V5.Common.Helpers
{
    public class SerialNumberAsUints
    {
        public uint Serial0 { get; set; }

        public uint Serial1 { get; set; }
    }
}
