/*
 * A Windows Forms control base that takes its colours from a DefaultColorTable, which is created
 * on first use, and keeps subscribers to its SelectionChanged event in the control's shared Events
 * list. The constructor sets the background, the control styles and the font before
 * InitializeComponent runs, and the mouse, paint and message overrides pass straight through to
 * Control.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using RalreRio;
using SkinSelectMessages;

namespace Gui.Controls
{
	/// <summary>
	/// Control Base Class.
	/// </summary>	
	[Designer(typeof(DesignerSupport.ComboBoxBaseDesigner))]
	internal class BorderedControl : System.Windows.Forms.Control
		
	{
		#region - Declare

		private ControlState buttonState;
		private object _listBoxEx;
		private DefaultColorTable colorTable;

		static readonly object EventSelectionChanged = new object();

		#endregion

		#region - Constructor
		
		/// <summary>
		/// 构造函数
		/// </summary>
		public BorderedControl()
		{			
			// The ColorTable getter creates the table here, and base.BackColor is written directly
			// because this class's own BackColor setter discards values.
			base.BackColor = this.ColorTable.Back;
			this.SetStyle(ControlStyles.Selectable,true);
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer,true);
			this.SetStyle(ControlStyles.SupportsTransparentBackColor,true);

			// Assigning a Font with the same family, size and style gives the control its own font
			// instead of inheriting the parent's ambient one.
			this.Font = new System.Drawing.Font(this.Font.FontFamily,this.Font.Size,this.Font.Style);
			InitializeComponent();
		}		
		#endregion

		#region - Method Overrides	
		/// <summary>
		/// Handlers are kept in the per-instance Events list under one static key object shared by
		/// all instances.
		/// </summary>
		public event EventHandler<SkinMessageArgs> SelectionChanged
		{
			add
			{
				base.Events.AddHandler(EventSelectionChanged, value);
			}
			remove
			{
				base.Events.RemoveHandler(EventSelectionChanged, value);
			}
		}

		private void HandleEvent(object sender, EventArgs e)
		{
		}

		private void InitializeComponent()
		{
		}

		private void RefreshState()
		{
		}

		private  void OnSelectionChanged(SkinMessageArgs e)
		{
			// The as cast yields null when no handler was added, so raising the event with no
			// subscribers does nothing.
			EventHandler<SkinMessageArgs> handler = base.Events[EventSelectionChanged] as EventHandler<SkinMessageArgs>;
			if (handler != null)
				handler(this, e);
		}

		private  void HandleSelectionChanged(object sender, SkinMessageArgs e)
		{
		}
		
		protected override  void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
		}
		
		protected override  void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
		}
		
		protected override  void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
		}
		
		protected override  void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
		}		

		protected override  void WndProc(ref Message e)
		{
			base.WndProc(ref e);
		}
		#endregion

		#region - Properties

		/// <summary>
		/// 不要使用用户自己定义的BackColor。
		/// </summary> 
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override System.Drawing.Color BackColor
		{
			// Reads return BackNormal, which is not the Back colour the constructor gave
			// base.BackColor; assignments are ignored.
			get { return ColorTable.BackNormal; }
			set { }
		}

		/// <summary>
		/// This hides Control.CanSelect rather than overriding it, so only callers holding a
		/// BorderedControl reference see true.
		/// </summary>
		internal new bool CanSelect
		{
			get
			{
				return true;
			}
		}

		private ControlState ControlState
		{
			get
			{
				return this.buttonState;
			}
			set
			{
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DefaultColorTable ColorTable
		{
			get
			{
				if (this.colorTable == null)
					this.colorTable = new DefaultColorTable();
				return this.colorTable;
			}
		}

		protected override System.Drawing.Size DefaultSize
		{
			get
			{
				return new System.Drawing.Size(100, 20);
			}
		}

		internal ListBoxEx ListBox
		{
			get
			{
				// Returns null unless the field holds a ListBoxEx.
				return this._listBoxEx as ListBoxEx;
			}
		}

		[Localizable(true)]
		[MergableProperty(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ListBoxExItemCollection Items
		{
			get
			{
				return null;
			}
		}

		#endregion
	}
}
