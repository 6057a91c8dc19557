/*
 * Fixed set of page identifiers. The constructor is private and the class is sealed, so no
 * instances can be created outside it; the four static fields are the only values, each passing
 * its number to ApplicationPage.
 */
using Common.DataModels;

namespace Domain.DataModels
{
    public sealed class OtherApplicationPage : ApplicationPage
    {
        private OtherApplicationPage(int value) : base(value)
        {
        }

        public static readonly OtherApplicationPage ProjectInformationPage = new OtherApplicationPage(4);
        public static readonly OtherApplicationPage Viewer3DPage = new OtherApplicationPage(5);
        public static readonly OtherApplicationPage PrintPage = new OtherApplicationPage(10);
        public static readonly OtherApplicationPage ExportPage = new OtherApplicationPage(6);
    }
}
