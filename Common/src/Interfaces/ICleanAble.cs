/*
 * A single Clean method that returns nothing and acts on the object itself.
 */
namespace Common.Interfaces {
    public interface ICleanAble {

        #region | Interfaces |

        void Clean();

        #endregion

    }
}
