/*
 * A small transparent control that draws only a rounded outline whose shade follows the mouse. The
 * mouse handlers move CurrentState among Normal, Hover and Pressed. Each setter for state,
 * ShowBorder and Style calls Invalidate, so the next paint shows the change. OnPaintBackground
 * picks a colour from ShowBorder and the state and strokes a rounded rectangle with a 4-pixel pen.
 */
using RalreRio;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SkinControls
{
	internal class SkinControl : Control
	{
		private bool _showBorder;

		private ControlState _currentState;

		private SkinStyle _style = SkinStyle.Color;

		protected ControlState CurrentState
		{
			get
			{
				return this._currentState;
			}
			set
			{
				this._currentState = value;
				base.Invalidate();
			}
		}

		[DefaultValue(false)]
		public bool ShowBorder
		{
			get
			{
				return this._showBorder;
			}
			set
			{
				this._showBorder = value;
				base.Invalidate();
			}
		}

		public SkinStyle Style
		{
			get
			{
				return this._style;
			}
			set
			{
				this._style = value;
				base.Invalidate();
			}
		}

		protected override Size DefaultSize
		{
			get
			{
				return new Size(20, 20);
			}
		}

		public SkinControl()
		{
			// SupportsTransparentBackColor has to be set before BackColor can become Transparent
			// below; the other styles make all painting happen in WM_PAINT, double-buffered, and
			// repaint the control when it is resized.
			base.SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
			this.UpdateStyles();
			base.BackColor = Color.Transparent;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Only the left button sets Pressed, but OnMouseUp sets Hover for any button.
			if (e.Button == MouseButtons.Left)
			{
				this.CurrentState = ControlState.Pressed;
			}
			base.OnMouseDown(e);
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			this.CurrentState = ControlState.Hover;
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			this.CurrentState = ControlState.Normal;
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			this.CurrentState = ControlState.Hover;
			base.OnMouseUp(e);
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			base.OnPaintBackground(e);
			Color color = Color.Black;
			// With ShowBorder on, the border is black at alpha 50 in every state, so hover and
			// press do not change it.
			if (this.ShowBorder)
			{
				color = Color.FromArgb(50, color);
			}
			else
			{
				// Without ShowBorder, Normal draws no border.
				color = Color.Transparent;
				if (this.CurrentState == ControlState.Hover)
				{
					// Hover draws darker (alpha 100) than Pressed (77).
					color = Color.FromArgb(100, Color.Black);
				}
				if (this.CurrentState == ControlState.Pressed)
				{
					color = Color.FromArgb(77, Color.Black);
				}
			}
			// Subtracting one pixel keeps the right and bottom edges of the path inside the
			// control, as with the left and top edges at 0.
			Rectangle rect = new Rectangle(0, 0, base.Width - 1, base.Height - 1);
			using (GraphicsPath graphicsPath = GraphicsPathHelper.CreatePath(rect, 10, RoundStyle.All, false))
			{
				e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
				using (Pen pen = new Pen(color, 4f))
				{
					e.Graphics.DrawPath(pen, graphicsPath);
				}
			}
		}
	}
}
