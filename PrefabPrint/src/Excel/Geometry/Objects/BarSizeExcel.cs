/*
 * Holds one row of bar data for an Excel geometry table and writes that table's header labels. The
 * constructor reads the bar's Guid, name, type and length. For beams, trusses and columns it also
 * reads the material and the start and end sections; for any other type those three texts stay
 * null. SetHeaders writes seven labels in the order the properties are declared.
 */
using System;
using System.Linq;
using ClosedXML.Excel;
using Common.ExtensionMethods;
using Common.ExtensionMethods.Geometry;
using Common.InversionOfControl.Base;
using Common.Language.Default;
using Common.Language.Mechanics;
using Common.Language.VariableNames;
using Domain.DataTransferObject.Enums;
using Domain.Language.ElementTypes;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Section;
using Domain.Services.Element;
using Domain.UnitOfWork;

namespace PrefabPrint.Excel.Geometry.Objects
{
    public class BarSizeExcel
    {
        public Guid BarGuid { get; set; }
        
        public string BarName { get; set; }
        
        public string Type { get; set; }
        
        public double Length { get; set; }
        
        public string MaterialType { get; set; }
        
        public string StartSectionType { get; set; }
        
        public string EndSectionType { get; set; }

        /// <summary>
        /// Resolved from IoC on every construction, including the parameterless one. It is used
        /// only to look up the start and end sections.
        /// </summary>
        private readonly IUnitOfWork unitOfWork = IoC.Get<IUnitOfWork >();

        /// <summary>
        /// Leaves every property at its default. SetHeaders reads no instance data, so an instance
        /// built this way can still write headers.
        /// </summary>
        public BarSizeExcel(){}
        
        public BarSizeExcel(IElementDefinition<IBarLocationMark> bar)
        {
            this.BarGuid = bar.Element.Guid;
            this.BarName = bar.Element.Name;
            this.Type = bar.Mark.Type.ToString();
            
            this.Length = bar.Mark.GetLength();

            // The material and section columns are filled only for these three element types.
            if (bar.Mark.Type == ElementType.Beam || bar.Mark.Type == ElementType.Truss || bar.Mark.Type == ElementType.Column)
            {
                IElementDefinition<IBarMark> barMark = bar.CastElementDefinition<IBarMark>();
                // Each section is looked up through the first of its section parts. First throws
                // if a section has no parts, so both the start and end sections need at least one.
                ISection startSection = this.unitOfWork.SectionRepository.Get(this.unitOfWork.SectionMaterialRepository.GetAllSectionPartsInSection(barMark.Mark.StartSection).First());
                ISection endSection = this.unitOfWork.SectionRepository.Get(this.unitOfWork.SectionMaterialRepository.GetAllSectionPartsInSection(barMark.Mark.EndSection).First());

                Domain.Models.Dimension.Material.IMaterial material = bar.GetMaterial();

                // Each of these texts joins two fields with a comma and a space.
                this.MaterialType = $"{material.MaterialType}, {material.Name}";
                this.StartSectionType = $"{startSection.NameType}, {startSection.NameSize}";
                this.EndSectionType = $"{endSection.NameType}, {endSection.NameSize}";
            }
        }

        public void SetHeaders(IXLTable table)
        {
            DefaultLanguage defaultLanguage = new DefaultLanguage();
            ElementTypesLanguage elementTypesLanguage = new ElementTypesLanguage();
            VariableNamesLanguage variableNamesLanguage= new VariableNamesLanguage();
            MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
            // Columns 1 to 7 hold Guid, name, type, length, material, start section and end
            // section, matching the property order above.
            table.HeadersRow().Cell(1).Value = elementTypesLanguage.Element + " Guid";
            table.HeadersRow().Cell(2).Value = elementTypesLanguage.Element + " " + defaultLanguage.Name;
            table.HeadersRow().Cell(3).Value = defaultLanguage.Type.UppercaseFirst();
            table.HeadersRow().Cell(4).Value = variableNamesLanguage.Length;
            table.HeadersRow().Cell(5).Value = defaultLanguage.Material.UppercaseFirst();
            table.HeadersRow().Cell(6).Value = mechanicsLanguage.StartCrossSection.UppercaseFirst();
            table.HeadersRow().Cell(7).Value = mechanicsLanguage.EndCrossSection.UppercaseFirst();
            
        }

    }
}
