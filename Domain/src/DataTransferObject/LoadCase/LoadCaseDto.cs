/*
 * Describes a load case by name, LoadCaseType category and duration class, with a flag that says
 * whether self weight is included.
 */
using Domain.DataTransferObject.Enums;
using System;

namespace Domain.DataTransferObject.LoadCase
{
    public class LoadCaseDto
    {
        public Guid Guid { get; set; }
        public string Name { get; set; }
        public DurationClass DurationClass { get; set; }
        public bool SelfWeight { get; set; }
        public LoadCaseType LoadCaseType { get; set; }
    }
}
