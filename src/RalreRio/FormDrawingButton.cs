using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace RalreRio
{
}
