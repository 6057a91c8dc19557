/*
 * Fluent step that takes the force as a global Point3D vector; ILocalForceBuilder is the local
 * counterpart.
 */
using Common.Geometry;
using Common.InversionOfControl.FluentAPI;

namespace Common.Interfaces.Forces {
    public interface IGlobalForceBuilder<out TReturn> : IFluentInterface {

        #region | Interface |

        TReturn SetGlobalForce(Point3D globalForce);

        #endregion
    }
}
