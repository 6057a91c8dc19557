/*
 * Converts the implementer to a Line3D and also exposes its 3D direction.
 */
using Common.Geometry;

namespace Common.Interfaces.Geometry.Dimensions3D {
    public interface ILine3DExtensions : IDirection3D {

        #region | Interface |

        Line3D Get3DLine();

        #endregion

    }
}
