/*
 * A self-typed reaction load along a 2D segment, tied to a load combination and to the element
 * edges it connects. Reactions can be compared, joined with another reaction, cut to the part
 * between two points, and extended with another edge.
 */
using Common.Geometry;
using Common.Interfaces.Geometry;
using Domain.Rotation2D.Loads.Line;
using System;
using System.Collections.Generic;

namespace Domain.Rotation2D.Reactions
{
    public interface IReaction<T> : ILineSegment2DLoad2D
        where T : IReaction<T>
    {
        List<ElementEdgeSelector> EdgeConnections { get; set; }
        Guid LoadCombinationGuid { get; }
        List<ElementEdgeSelector> GetConnections();
        bool HasCapacity();
        bool IsActionEqualReaction();
        bool IsJoinAble(T other);
        bool ReactionsIsEqual(IEnumerable<ElementEdgeSelector> otherReactions);
        Point2D GetOffsetDirection();
        T SelectPartOfReaction(Point2D startPoint, Point2D endPoint);
        T AddReaction(ElementEdgeSelector otherElement);
    }
}
