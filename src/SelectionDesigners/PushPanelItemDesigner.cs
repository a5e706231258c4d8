/*
 * Designer that lets the control be selected and moved in the form designer but not resized.
 * Property filtering is overridden with an empty body, and messages go straight to the base
 * WndProc.
 */
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design;

using BorderDesigners;

namespace SelectionDesigners
{
    internal class PushPanelItemDesigner : ControlDesignerBase 
    {
        public override SelectionRules SelectionRules
        { 
            get 
            {  
                // No sizing flags are included, so the designer shows no resize handles.
                return SelectionRules.Visible | SelectionRules.Moveable; 
            } 
        }  

        protected override void PostFilterProperties(IDictionary e)
        { 
        }
         
        protected override void WndProc(ref Message e) 
        {
            base.WndProc(ref e);
        } 
    }
}
