/*
 * Extension method that maps a material type to the FluentPDF color used to draw it. Concrete,
 * recycled concrete, lightweight concrete and sandwich all share red, and rolled and cold-worked
 * steel each get their own color.
 */
using System;
using FluentPDF.Enum;
using Domain.DataTransferObject.Enums;

namespace PrefabPrint.Print.Element
{
    public static class PdfMaterial
    {
        public static FluentPDF.Enum.Color Color(this MaterialType materialType)
        {
            switch (materialType)
            {
                case MaterialType.Concrete:
                case MaterialType.RecycledConcrete:
                case MaterialType.LightWeightConcrete:
                case MaterialType.Sandwich:
                    return FluentPDF.Enum.Color.Red;
                case MaterialType.SteelRolled:
                    return FluentPDF.Enum.Color.Blue;
                case MaterialType.SteelColdWorked:
                    return FluentPDF.Enum.Color.Magenta;
                default:
                    // Any material type not listed above fails here instead of falling back to a
                    // default color.
                    throw new ArgumentOutOfRangeException(nameof(materialType), materialType, null);
            }
        }
    }
}
