/*
 * Pairs a cell painter with a set of unsigned flag bits.
 */
namespace NativePaint
{
	internal struct CellPaintState
	{
		internal CellPainter Renderer;
		internal uint Flags;
	}
}
