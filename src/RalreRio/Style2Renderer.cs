using System.Drawing;
using System.Windows.Forms;

namespace RalreRio
{
	/// <summary>
	/// The renderer RendererManager hands out; its glyphs are drawn with its Tools when set.
	/// </summary>
	internal class Style2Renderer : RendererBase
	{
		public Style2Renderer(DefaultColorTable colorTable)
			: base(colorTable)
		{
		}

		public DefaultTools Tools { get; set; }

		protected override Brush CreateGlyphBrush()
		{
			return Tools != null ? Tools.CreateBrush() : base.CreateGlyphBrush();
		}
	}

	/// <summary>
	/// Brushes made from a colour table's base colour.
	/// </summary>
	internal class DefaultTools
	{
		private readonly ColorTableBase _colorTable;

		public DefaultTools(ColorTableBase colorTable)
		{
			_colorTable = colorTable;
		}

		public SolidBrush CreateBrush()
		{
			return new SolidBrush(_colorTable[SkinColorTable.BaseColor]);
		}
	}

	/// <summary>
	/// Hands out the renderer of RendererManager, choosing the default style when none is set.
	/// </summary>
	internal static class RendererFactory
	{
		internal static RendererBase Current
		{
			get
			{
				if (RendererManager.Renderer == null)
				{
					RendererManager.SetStyle(SkinStyle.Default);
				}
				return RendererManager.Renderer;
			}
		}

		public static RendererBase Create(ComboBoxBase comboBox)
		{
			return Current;
		}

		public static RendererBase GetWatermarkSearchBoxRenderer()
		{
			return Current;
		}
	}

	internal static class DGVSchemas
	{
		public static RendererBase GetRenderer(DataGridViewEx grid, DataGridViewCellPaintingEventArgs e)
		{
			return RendererFactory.Current;
		}
	}
}
