/*
 * Fluent contract for choosing reactions: the Add methods and Clear return the converter for
 * chaining, while SaveSelection and AllReactions end the chain.
 */
using System;
using System.Collections.Generic;

namespace Domain.Services.StruXML.Builders {
    public interface IStruXMLReactionConverter {
        IStruXMLReactionConverter AddLineSupports(IEnumerable<Guid> lineSupportGuids);
        IStruXMLReactionConverter AddPointSupports(IEnumerable<Guid> pointSupportGuids);
        IStruXMLReactionConverter AddLoadCombinations(IEnumerable<Guid> loadCombinationGuids);
        IStruXMLReactionConverter Clear();
        void SaveSelection();
        void AllReactions();
    }
}
