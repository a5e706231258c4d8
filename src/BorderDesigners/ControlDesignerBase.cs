/*
 * Designer base built on ScrollableControlDesigner whose border hooks do nothing: DrawBorder is
 * empty, BorderPen returns null, and OnPaintAdornments only calls the base painting.
 */
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.Drawing;


using System.Drawing.Drawing2D;
using System.ComponentModel.Design;


namespace BorderDesigners
{ 
    internal class ControlDesignerBase : ScrollableControlDesigner 
    {  
        protected virtual void DrawBorder(Graphics e)
        { 
        } 

        protected Pen BorderPen  
        {  
            get  
            {
                return null;
            }
        } 

        protected override void OnPaintAdornments(PaintEventArgs e)  
        {
            base.OnPaintAdornments(e);
        }
    }
}
