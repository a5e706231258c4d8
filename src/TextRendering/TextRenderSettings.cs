/*
 * Holds the text, font, bounds and visibility used to draw one piece of text. The text getter
 * returns it on a single line.
 */
using System.Drawing;

namespace TextRendering
{
	internal class TextRenderSettings
	{
		private bool visible;

		/// <summary>
		/// The text and font are stored as object and converted back in their getters.
		/// </summary>
		private object text;

		private Rectangle bounds;

		private object font;

		public string Text
		{
			get
			{
				string value = this.text as string;
				// Null text gives an empty string, and "a\r\nb" becomes "a b". A lone "\n" is
				// kept.
				return value == null ? string.Empty : value.Replace("\r\n", " ");
			}
			set
			{
				this.text = value;
			}
		}

		public Font DisplayFont
		{
			get
			{
				return (Font)this.font;
			}
			set
			{
				this.font = value;
			}
		}

		public Rectangle Bounds
		{
			get
			{
				return this.bounds;
			}
			set
			{
				this.bounds = value;
			}
		}

		public bool Visible
		{
			get
			{
				return this.visible;
			}
			set
			{
				this.visible = value;
			}
		}

		public TextRenderSettings()
		{
		}

		public TextRenderSettings(string text, Font font, Rectangle rect)
		{
			this.text = text;
			this.bounds = rect;
			this.font = font;
		}
	}
}
