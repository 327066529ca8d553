/*
 * Maps an LED identifier to a single bit in a byte array report and tests whether that bit is set.
 */
using CorsairEffectsEngine.Input.Enums;

namespace CorsairEffectsEngine.Input
{
    public class InputBitMask
    {
        private readonly byte _mask;

        public int ContainingByte { get; }
        public int Bit { get; }
        public CorsairLedId LedId { get; }

        public InputBitMask(CorsairLedId ledId)
        {
            // Each ledId takes up one bit.
            ContainingByte = ((int)ledId - 1) / 8;
            // Bit runs from 1 to 8: ledId 10 gives ContainingByte 1, Bit 2 and a mask of 0x02.
            Bit = (int)ledId - (ContainingByte * 8);
            LedId = ledId;

            _mask = (byte)(1 << (Bit - 1));
        }

        public bool IsSet(byte[] data, int offset)
        {
            try
            {
                // An index outside the data is caught and reads as not set.
                return (data[offset + ContainingByte] & _mask) == _mask;
            }
            catch
            {
                return false;
            }
        }
    }
}
