/*
 * Fluent step that sets a force vector as a Point3D and returns TReturn.
 */
using Common.Geometry;
using Common.InversionOfControl.FluentAPI;

namespace Common.Interfaces.Forces {
    public interface IForceBuilder<out TReturn> : IFluentInterface {

        #region | Interface |

        TReturn SetForce(Point3D force);

        #endregion

    }
}
