/*
 * A named edge connection type with a friction coefficient, a detach setting, stiffnesses and
 * plastic limits. EqualProperties compares the properties of two connections, apart from the
 * IEquatable equality. GetEqualEdgeConnectionWithGuid searches a collection for a matching
 * connection and returns a Guid.
 */
using System;
using Common.FileManagement;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Stiffness;

namespace Domain.Models.Dimension.EdgeConnection;

public interface IEdgeConnection : IModel, ICloneable<IEdgeConnection>, IEquatable<IEdgeConnection>
{
    string Name { get; set; }
    double FrictionCoefficient { get; set; }
    DetachEnum Detach { get; set; }
    IStiffnesses Stiffnesses { get; set; }
    IPlasticLimits PlasticLimits { get; set; }

    bool EqualProperties(IEdgeConnection other);
    Guid GetEqualEdgeConnectionWithGuid(System.Collections.Generic.IEnumerable<IEdgeConnection> otherEdgeConnections);
    
    /// <summary>
    /// Takes no arguments, so it works only from this connection's own Stiffnesses and
    /// PlasticLimits.
    /// </summary>
    IPlasticLimits MergeStiffnessPlasticLimit();
}
