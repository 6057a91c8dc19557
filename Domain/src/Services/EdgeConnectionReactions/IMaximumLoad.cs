/*
 * Records a maximum load value together with its load combination, element and line index.
 */
using System;

namespace Domain.Services.EdgeConnectionReactions
{
    public interface IMaximumLoad
    {
        Guid LoadCombinationGuid { get; set; }
        Guid ElementGuid { get; set; }
        int LineIndex { get; set; }
        double Maximum { get; set; }
    }
}
