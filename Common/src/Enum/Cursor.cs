/*
 * Cursor shapes with explicit, unordered values; No and ScrollN both equal 1, so converting 1 back
 * to a name cannot tell them apart.
 */
namespace Common.Enum
{
  public enum Cursor
  {
    AppStarting = 3,
    Arrow = 2,
    Cross = 4,
    Help = 5,
    IBeam = 6,
    No = 1,
    None = 0,
    Pen = 15,
    ScrollAll = 18,
    ScrollE = 22,
    ScrollN = 1,
    ScrollNE = 24,
    ScrollNS = 16,
    ScrollNW = 23,
    ScrollS = 20,
    ScrollSE = 26,
    ScrollSW = 25,
    ScrollW = 21,
    ScrollWE = 17,
    SizeAll = 7,
    SizeNESW = 8,
    SizeNS = 9,
    SizeNWSE = 10,
    SizeWE = 11,
    Uparrow = 12,
    Wait = 13,
    Hand = 14,
    ArrowCD = 27
  }
}
