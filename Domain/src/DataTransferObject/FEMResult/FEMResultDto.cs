/*
 * Carries results along one element line for one load combination. Each LineResultDto gives the
 * force and moment at one placement, and Length is stored alongside.
 */
using System;
using System.Collections.Generic;

namespace Domain.DataTransferObject.FEMResult
{
    public class FEMResultDto
    {
        public Guid Guid { get; set; }
        public Guid LoadCombinationGuid { get; set; }
        public Guid ElementGuid { get; set; }
        public int LineIndex { get; set; }
        public List<LineResultDto> LineResults { get; set; }
        public double Length { get; set; }
        public bool MovingLocal { get; set; }
    }
}
