/*
 * Three settable flags, one per output format: Pdf, Excel and StruXML.
 */
namespace Common.InversionOfControl {
    public interface ISupportSavingFileTypes {

        #region | Interface |

        bool Pdf { get; set; }
        bool Excel { get; set; }
        bool StruXML { get; set; }

        #endregion

    }
}
