/*
 * Names a material and its MaterialType, and refers to its property set by MaterialPropertyGuid.
 */
using Domain.DataTransferObject.Enums;
using System;

namespace Domain.DataTransferObject.Material
{
    public class MaterialDto
    {
        public Guid Guid { get; set; }
        public string Name { get; set; }
        public MaterialType MaterialType { get; set; }
        public Guid MaterialPropertyGuid { get; set; }
    }
}
