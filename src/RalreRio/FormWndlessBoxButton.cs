/*
 * A windowless form button, hidden from the toolbox and the designer, that adds stored BoxOrder
 * and BoxStyle values.
 */
using System.ComponentModel;

namespace RalreRio
{
    [ToolboxItem(false)]
    [DesignTimeVisible(false)]
    public class FormWndlessBoxButton : FormWndlessButton
    {
        public FormWndlessBoxButton()
        {
        }

        BoxOrder _boxOrder;

        public BoxOrder BoxOrder
        {
            get { return _boxOrder; }
            // The setter only stores the value and requests no repaint.
            set
            {
                _boxOrder = value;
            }
        }

        ControlBoxStyle boxStyle;

        public ControlBoxStyle BoxStyle
        {
            get { return boxStyle; }
            set
            {
                boxStyle = value;
            }
        }

    }
}
