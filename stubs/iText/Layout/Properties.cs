// Stands in for iText 7 (not served here): layout property values.
namespace iText.Layout.Properties
{
    public enum TextAlignment
    {
        LEFT,
        CENTER,
        RIGHT,
    }

    public enum HorizontalAlignment
    {
        LEFT,
        CENTER,
        RIGHT,
    }

    public enum VerticalAlignment
    {
        TOP,
        MIDDLE,
        BOTTOM,
    }

    public enum AreaBreakType
    {
        NEXT_PAGE,
    }
}
