/*
 * Two void entry points: a chosen element Guid set, or all.
 */
using System;
using System.Collections.Generic;

namespace Domain.Services.StruXML.Builders {
    public interface IStruXMLShellEdgeConnectionsResult {
        void ElementGuidSelection(IEnumerable<Guid> elementGuids);
        void All();
    }
}
