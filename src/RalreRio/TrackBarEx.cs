using System.Windows.Forms;

namespace RalreRio
{
    public class TrackBarEx : TrackBar
    {
    }

    public class SplitContainerEx : SplitContainer
    {
    }
}
