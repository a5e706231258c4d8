using System.Drawing;

namespace RalreRio
{
	/// <summary>
	/// A colour table whose colours can be read and set by name.
	/// </summary>
	public abstract class ColorTableBase
	{
		public abstract Color this[SkinColorTable key] { get; set; }
	}

	/// <summary>
	/// The two tables RendererManager chooses between: the default style's and the Styler style's.
	/// </summary>
	internal class Style2ColorTable
	{
		public readonly DefaultColorTable defColorTable = new DefaultColorTable();

		public readonly DefaultColorTable styleColorTable = new DefaultColorTable(Color.FromArgb(40, 40, 40));
	}
}
