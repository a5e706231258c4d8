/*
 * Extends the standard grid so that painting and visibility changes also write trace lines to the
 * debug output, and exposes a renderer obtained from DGVSchemas. The renderer is looked up using
 * paint arguments built for the cells of the first row. On the first successful lookup, each of
 * those cells has its background painted once through the renderer; later lookups skip that step.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Linq;
using System.Windows.Forms;
using RalreRio.Drawing;
using ScrollBarHooks;

namespace RalreRio
{
    public class DataGridViewEx : DataGridView
	{
		private ScrollBarNativeWindow _verticalScrollBar;
		private ScrollBarNativeWindow _horizontalScrollBar;

		public DataGridViewEx()
		{
		}
		
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		private void GetTooltips()
		{
		}

		private void TooltipDelayTick(object sender, EventArgs e)
		{
			GetTooltips();
		}

		/// Summary:
		///     Raises the System.Windows.Forms.DataGridView.CellPainting event.
		///
		/// Parameters:
		///   e:
		///     A System.Windows.Forms.DataGridViewCellPaintingEventArgs that contains the event data.
		protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
		{
			base.OnCellPainting(e);
			System.Diagnostics.Debug.WriteLine("OnCellPainting");
		}

		/// Summary:
		///     Raises the System.Windows.Forms.Control.Paint event.
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			base.OnPaint(e);
			System.Diagnostics.Debug.WriteLine(" visible: " + this.Visible.ToString()); 
		}

		/// Summary:
		///     Raises the System.Windows.Forms.Control.VisibleChanged event.
		///
		/// Parameters:
		///   e:
		///     A System.EventArgs that contains the event data.
		protected override void OnVisibleChanged(System.EventArgs e)
		{
			base.OnVisibleChanged(e);
			System.Diagnostics.Debug.WriteLine("!!!!!!!!!visible: " + this.Visible.ToString()); }

		private void OnMouseLeave(object sender, EventArgs e)
		{
		}
		
		private void OnMouseDown(object sender, EventArgs e)
		{
		}
		
		private void OnMouseUp(object sender, EventArgs e)
		{
		}
		
		private void OnMouseMove(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Set only after a lookup that finds at least one row, so the background pass in Renderer
		/// runs on that first lookup alone.
		/// </summary>
		bool IsRendererSet = false;

		protected RendererBase Renderer
		{
			get
			{
				// With no rows there is no first row to build arguments from, so null is returned
				// and IsRendererSet stays false.
				if (this.RowCount == 0)
					return null;

				DataGridViewCellPaintingEventArgs dgvcpe = null;
				using (Graphics graphics = this.CreateGraphics())
				{
					// dgvcpe is overwritten for each cell, so the final lookup below uses the last
					// cell's arguments; with three columns, that is column 2 of row 0.
					foreach (DataGridViewCell cell in this.Rows[0].Cells)
					{
						// Value, formatted value and error text are left as null, null and empty;
						// only geometry, state, style and borders come from the cell.
						dgvcpe = new DataGridViewCellPaintingEventArgs(
					cell.DataGridView,
					graphics,
					this.ClientRectangle,
					this.GetCellDisplayRectangle(cell.ColumnIndex, cell.RowIndex, false),
					cell.RowIndex,
					cell.ColumnIndex,
					cell.State,
					null,
					null,
					string.Empty,
					cell.Style,
					this.AdvancedCellBorderStyle,
					DataGridViewPaintParts.All);

						if (!IsRendererSet)
							DGVSchemas.GetRenderer(this, dgvcpe).PaintBackground(dgvcpe); // Инициализация рендера (основной цвет стиля)
					}
				}

				IsRendererSet = true;

				return DGVSchemas.GetRenderer(this, dgvcpe);
			}
		}
	}
}
