/*
 * A windowless box button that shows help text centred in its bounds. It first paints the base
 * button, then draws _helpText with _helpFont, or the caption font when no font is set. The Font
 * and Text setters only store their values, so a change shows at the next paint.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RalreRio
{
    [ToolboxItem(false)]
    [DesignTimeVisible(false)]
    public class FormWndlessHelpButton : FormWndlessBoxButton
    {
        Font _helpFont;
        string _helpText;

        protected override void Dispose(bool disposing)
        {
            // This drops the references only; the font object itself is not disposed here.
            _helpFont = null;
            _helpText = null;
            base.Dispose(disposing);
        }

        public FormWndlessHelpButton()
        {

        }

        public override void OnPaint(Graphics graphics)
        {
            base.OnPaint(graphics);
            // The text colour comes from the renderer's button style. NoPrefix draws an ampersand
            // literally instead of as a mnemonic.
            TextRenderer.DrawText(graphics, _helpText, _helpFont ?? SystemFonts.CaptionFont, this.Bounds, this.Renderer.Style.ButtonStyle().FontColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
        }


        public Font Font
        {
            get { return _helpFont; }
            set
            {
                // No repaint is requested here.
                if (_helpFont != value)
                {
                    _helpFont = value;
                }
            }
        }

        public string Text
        {
            get { return _helpText; }
            set
            {
                if (_helpText != value)
                {
                    _helpText = value;
                }
            }
        }

    }
}
