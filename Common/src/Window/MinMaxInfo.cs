/*
 * Holds five points: a reserved slot, the maximum size and position, and the minimum and maximum
 * tracking sizes. Field order is the struct's default memory order.
 */
namespace Common.Window {
	#pragma warning disable 1591
	public struct Minmaxinfo {
		public Point PointReserved;
		public Point PointMaxSize;
		public Point PointMaxPosition;
		public Point PointMinTrackSize;
		public Point PointMaxTrackSize;
	}
	#pragma warning restore 1591

}
