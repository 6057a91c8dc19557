/*
 * Per-element edge capacity: the load, an optional plastic limit and a utilization value, keyed by
 * the element Guid.
 */
using System;

namespace Domain.Rotation2D.Reactions.Capacity
{
    public interface IEdgeCapacity
    {
        Guid GetElementGuid();
        double GetLoad();
        double GetPlasticLimit();
        bool HasPlasticLimit();
        bool HasCapacity();
        double Utilization();
    }
}
