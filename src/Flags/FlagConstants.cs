/*
 * Named integer constants, each a single power-of-two bit from 1 to 32768, so values can be
 * combined with bitwise OR and tested with AND.
 */
namespace Flags
{
  internal static class FlagConstants
  {
    public const int FlagBit1 = 1;
    public const int FlagBit2 = 2;
    public const int FlagBit4 = 4;
    public const int FlagBit16 = 16;
    public const int FlagBit32 = 32;
    public const int FlagBit128 = 128;
    public const int FlagBit256 = 256;
    public const int FlagBit4096 = 4096;
    public const int FlagBit32768 = 32768;
  }
}
