/*
 * Marker base for fluent builder interfaces; its attributes hide both it and the redeclared
 * GetType from editor completion lists.
 */
using System;
using System.ComponentModel;

namespace Fluent.StruXML.Common
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IFluentInterface
    {
        [EditorBrowsable(EditorBrowsableState.Never)]
        Type GetType();
    }
}
