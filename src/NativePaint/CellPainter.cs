/*
 * Declares CellPainter, an internal class with no members.
 */
namespace NativePaint
{
	internal class CellPainter
	{
	}
}
