using System.Windows.Forms;

namespace ScrollBarHooks
{
	internal class ScrollBarNativeWindow : NativeWindow
	{
	}
}
