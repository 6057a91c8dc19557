/*
 * Fluent step that takes the force as a local Point3D vector; IGlobalForceBuilder is the global
 * counterpart.
 */
using Common.InversionOfControl.FluentAPI;
using Common.Geometry;

namespace Common.Interfaces.Forces {
    public interface ILocalForceBuilder<out TReturn> : IFluentInterface {

        #region | Interface |

        TReturn SetLocalForce(Point3D localForce);

        #endregion
    }
}
