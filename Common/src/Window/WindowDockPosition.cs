/*
 * Where a window is docked: undocked, on a side, top and bottom, or in a corner.
 */
namespace Common.Window {
	#pragma warning disable 1591
	public enum WindowDockPosition {
		UnDocked,
		Left,
		Right,
		TopBottom,
		TopLeft,
		TopRight,
		BottomLeft,
		BottomRight
	}
	#pragma warning restore 1591

}
