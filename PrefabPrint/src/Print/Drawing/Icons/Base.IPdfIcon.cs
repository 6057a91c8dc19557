/*
 * PDF icon contract built on iText layout: a name reference, a default IBlockElement, and a call
 * that adds the icon to an image library.
 */
using iText.Layout.Element;

namespace PrefabPrint.Print.Drawing.Icons {
    public interface IPdfIcon {

        string GetNameReference();

        IBlockElement GetDefaultIcon();
        void AddIconToImageLibrary();
    }
}
