namespace Events
{
	/// <summary>
	/// A native RECT: four 32-bit edges in this order.
	/// </summary>
	internal struct NativeRectangle
	{
		internal int Left;
		internal int Top;
		internal int Right;
		internal int Bottom;
	}
}
