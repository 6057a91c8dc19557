/*
 * Supplies the current time as a double, in units the implementation defines.
 */
namespace Common.ViewModels.Video.Subtitle {
    public interface ISubtitleTimer {

        #region | Interface |

        double GetTime();

        #endregion

    }
}
