/*
 * Integer codes naming the scroll bar's track, thumb and arrow parts.
 */
namespace ScrollParts
{
	internal static class TrackPart
	{
		public const int Track = 0;

		public const int Thumb = 1;

		public const int Arrow = 2;
	}
}
