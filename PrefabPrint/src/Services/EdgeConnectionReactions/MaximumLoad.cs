/*
 * Plain data holder pairing a maximum value with a load combination, an element and a line index.
 */
using System;
using Domain.Services.EdgeConnectionReactions;

namespace PrefabPrint.Services.EdgeConnectionReactions
{
    public class MaximumLoad : IMaximumLoad
    {
        public Guid LoadCombinationGuid { get; set; }
        public Guid ElementGuid { get; set; }
        public int LineIndex { get; set; }
        public double Maximum { get; set; }
    }
}
