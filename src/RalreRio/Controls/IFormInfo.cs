using System.Drawing;

namespace RalreRio.Controls
{
    /// <summary>
    /// The measures a skinned form lays out its caption, border and control box by.
    /// </summary>
    public interface IFormInfo
    {
        int BorderWidth { get; set; }

        Font CaptionFont { get; set; }

        int CaptionHeight { get; set; }

        Size CloseBoxSize { get; set; }

        Point ControlBoxOffset { get; set; }

        Size HelpBoxSize { get; set; }

        Size MaximizeBoxSize { get; set; }

        Size MinimizeBoxSize { get; set; }

        int Radius { get; set; }

        RoundStyle RoundStyle { get; set; }
    }
}
