/*
 * Sets a Graphics object's text rendering hint, anti-aliased by default, and puts the saved hint
 * back on Dispose, so a using block limits the change to its body.
 */
using System;
using System.Drawing;
using System.Drawing.Text;


namespace TextRendering
{
	internal class TextRenderingScope : IDisposable
	{
		private Graphics _graphics;
		private TextRenderingHint _oldTextRenderingHint;

		public TextRenderingScope(Graphics g)
			: this(g, TextRenderingHint.AntiAlias)
		{
		}
		public TextRenderingScope(Graphics g, TextRenderingHint textRenderingHint)
		{
			_graphics = g;
			_oldTextRenderingHint = g.TextRenderingHint;
			g.TextRenderingHint = textRenderingHint;
		}
		public void Dispose()
		{
			if (_graphics != null)
			{
				_graphics.TextRenderingHint = _oldTextRenderingHint;
				// Clearing the reference makes any later Dispose do nothing, so the saved hint is
				// restored once.
				_graphics = null;
			}
		}
	}
}
