using System;

namespace SkinSelectMessages
{
	internal class SkinMessageArgs : EventArgs
	{
	}
}
