/*
 * Event data pairing a DataGridViewEx with the standard cell-painting arguments for one cell. Both
 * are fixed by the constructor and read-only afterwards.
 */
using System;
using System.Windows.Forms;

namespace RalreRio
{
	public class DataGridViewExCellRenderEventArgs : EventArgs
	{
		private DataGridViewCellPaintingEventArgs _cellEvent;
		private DataGridViewEx _dataGridView;
		#region properties
		public DataGridViewCellPaintingEventArgs CellPaintingArgs { get { return _cellEvent; } }
		public DataGridViewEx DataGridView { get { return _dataGridView; } }
		#endregion properties

		/// <summary>
		/// Neither argument is checked, so a null passes straight through to the properties.
		/// </summary>
		public DataGridViewExCellRenderEventArgs(
					DataGridViewEx dataGridView,
					DataGridViewCellPaintingEventArgs e
					)
		{
			this._cellEvent = e;
			this._dataGridView = dataGridView;
		}

	}


}
