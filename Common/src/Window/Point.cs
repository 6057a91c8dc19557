namespace Common.Window {
	#pragma warning disable 1591
	/// <summary>
	/// Layout matches the Windows POINT structure.
	/// </summary>
	public struct Point {
		public int X;
		public int Y;
	}
	#pragma warning restore 1591

}
