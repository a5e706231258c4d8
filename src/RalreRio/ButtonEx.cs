using System.Windows.Forms;

namespace RalreRio
{
    /// <summary>
    /// A flat button in the skin's button colours.
    /// </summary>
    public class ButtonEx : Button
    {
        public ButtonEx()
        {
            DefaultColorTable table = RendererFactory.Current.ColorTable;
            this.FlatStyle = FlatStyle.Flat;
            this.FlatAppearance.BorderColor = table.Border;
            this.BackColor = table.Base;
            this.ForeColor = table.CaptionText;
        }
    }
}
