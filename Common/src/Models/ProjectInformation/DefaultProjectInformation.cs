using System;
using Common.Enum;

namespace Common.Models.ProjectInformation
{
    public class DefaultProjectInformation : IDefaultProjectInformation
    {
        public Guid Guid { get; set; }
        public string Name { get; set; }
        public string Number { get; set; }
        public string DocumentNumber { get; set; }
        public string Description { get; set; }
        public NationalAnnexEnum NationalAnnex { get; set; }
    }
}
