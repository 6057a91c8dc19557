using System.Collections.Generic;
using Domain.Rotation2D.Reactions;

namespace PrefabPrint.Services.Reactions
{
    public partial class SelectEdgeConnection
    {
        /// <summary>
        /// Each reaction gets the edge connections that its segment overlaps in the shells at its
        /// end points; the order of the reactions is kept.
        /// </summary>
        private List<T> Select<T>(IList<T> reactions, bool isShear) where T : IReaction<T>
        {
            var selected = new List<T>();
            foreach (var reaction in reactions)
            {
                var startPoint = reaction.Location.GetStartPoint();
                var endPoint = reaction.Location.GetEndPoint();
                var withConnections = reaction;
                foreach (var edgeConnection in GetIntersectingEdgeConnectionLineSegments(startPoint, endPoint, GetIntersectingShells(startPoint, endPoint)))
                {
                    withConnections = withConnections.AddReaction(edgeConnection);
                }

                selected.Add(withConnections);
            }

            return selected;
        }
    }
}
