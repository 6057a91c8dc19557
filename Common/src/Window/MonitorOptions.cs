/*
 * Unsigned flags, going by their names, for choosing the fallback monitor: none, the primary one,
 * or the nearest one.
 */
namespace Common.Window {
	#pragma warning disable 1591
	public enum MonitorOptions : uint {
		MonitorDefaulttonull = 0x00000000,
		MonitorDefaulttoprimary = 0x00000001,
		MonitorDefaulttonearest = 0x00000002
	}
	#pragma warning restore 1591

}
