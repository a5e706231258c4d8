/*
 * Keeps one shared current renderer and the colour tables it draws from, and raises
 * RendererChanged when a base colour changes. SetStyle builds the renderer on one table, and
 * SetBaseColor edits a table that renderer may be using.
 */
using System.Windows.Forms;
using System.Drawing;
using RalreRio.Constants;
using RalreRio.Utility;

namespace RalreRio{
	public static class RendererManager
	{
		private static DefaultColorTable _defColorTable=null;
		private static RendererBase _renderer;
		private static Style2ColorTable _2styleColorTable=null;
		public static event System.EventHandler RendererChanged;

		static RendererManager()
		{
			_defColorTable = new DefaultColorTable();
			_2styleColorTable = new Style2ColorTable();
		}

		/// <summary>
		/// Sets the BaseColor property.
		/// </summary>
		public static void SetBaseColor(System.Drawing.Color baseColor, SkinStyle style)
		{
			// The colour is checked against, and written to, the table chosen by style.
			System.Drawing.Color color = _defColorTable.GetBaseColor(baseColor);
			// Default picks defColorTable; every other style picks styleColorTable.
			ColorTableBase bs = (style == SkinStyle.Default)?_2styleColorTable.defColorTable:_2styleColorTable.styleColorTable;
			if (color!=bs[SkinColorTable.BaseColor])
			{
				bs[SkinColorTable.BaseColor]=color;
				// The event fires only for an actual change and only once a renderer exists, with
				// that renderer as sender.
				if (_renderer != null && RendererChanged != null)
				{
					RendererChanged(_renderer,System.EventArgs.Empty);
				}
			}
		}
	
		public static void SetStyle(SkinStyle style)
		{
			switch (style)
			{
				// Styler draws from styleColorTable with tools on the default table; any other
				// style draws from defColorTable with tools on styleColorTable.
				case SkinStyle.Styler: 
				{
					_renderer = new Style2Renderer(_2styleColorTable.styleColorTable);
					((Style2Renderer)_renderer).Tools=new DefaultTools(_defColorTable);
					return;
				}
				default: 
				{
					_renderer = new Style2Renderer(_2styleColorTable.defColorTable);
					((Style2Renderer)_renderer).Tools=new DefaultTools(_2styleColorTable.styleColorTable);
					return;
				}
			}
		}

		private static void OnRendererChanged()
		{
		}

		/// <summary>
		/// Gets or sets the Renderer Property
		/// </summary>
		public static RendererBase Renderer
		{
			get
			{
				return RendererManager._renderer;
			}
			set
			{ 
				// Assigning a renderer directly raises no RendererChanged.
				if (RendererManager._renderer != value)
				{
					RendererManager._renderer = value;
				}
			}
		}
	}
}
