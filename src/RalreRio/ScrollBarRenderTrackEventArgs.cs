/*
 * Carries what a handler needs to paint a scroll bar track: the Graphics to draw on, the track
 * bounds, the orientation and the enabled flag. Every property is settable, so a handler can
 * change them before drawing. It does not derive from EventArgs, and Dispose only suppresses
 * finalization and leaves the Graphics undisposed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RalreRio
{
	public class ScrollBarRenderTrackEventArgs : IDisposable
	{
		private bool _enabled;

		private Graphics _graphics;

		private Orientation _orientation;

		private Rectangle _trackRect;

		public bool Enabled
		{
			get
			{
				return this._enabled;
			}
			set
			{
				this._enabled = value;
			}
		}

		public Graphics Graphics
		{
			get
			{
				return this._graphics;
			}
			set
			{
				this._graphics = value;
			}
		}

		public Orientation Orientation
		{
			get
			{
				return this._orientation;
			}
			set
			{
				this._orientation = value;
			}
		}

		public Rectangle TrackRectangle
		{
			get
			{
				return this._trackRect;
			}
			set
			{
				this._trackRect = value;
			}
		}

		/// <summary>
		/// The three-argument form sets enabled to true.
		/// </summary>
		public ScrollBarRenderTrackEventArgs(Graphics graphics, Rectangle trackRect, Orientation orientation) : this(graphics, trackRect, orientation, true)
		{
		}

		public ScrollBarRenderTrackEventArgs(Graphics graphics, Rectangle trackRect, Orientation orientation, bool enabled)
		{
			this._graphics = graphics;
			this._trackRect = trackRect;
			this._orientation = orientation;
			this._enabled = enabled;
		}

		public void Dispose()
		{
			GC.SuppressFinalize(this);
		}
	}
}
