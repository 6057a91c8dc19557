/*
 * Hides itself and a redeclared GetType from editor completion, so fluent chains show only the
 * builder methods.
 */
using System.ComponentModel;

namespace Common.InversionOfControl.FluentAPI {
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IFluentInterface {
        [EditorBrowsable(EditorBrowsableState.Never)]
        System.Type GetType();
    }
}
