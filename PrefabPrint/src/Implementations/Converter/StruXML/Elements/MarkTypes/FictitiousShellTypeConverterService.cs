/*
 * Turns a StruXML virtual shell into a fictitious shell mark. Convert creates the mark from the
 * element's GUID, name and a caller-supplied geometry, copies the density, and then SetStiffness
 * fills membrane, flexural and shear stiffness from the shell's three stiffness blocks.
 * GetGeometry returns the shell region's contours, which the caller converts into the geometry
 * passed to Convert.
 */
using Domain.Converter.StruXML.Elements.MarkTypes;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Stiffness;
using PribeDex.Interop.StruXml.Data;
using System;
using System.Collections.Generic;
using FictitiousShellMark = Domain.Models.Dimension.Mark.Fictitious.FictitiousShellMark;
using MatrixStiffnessFEM = Domain.Models.Dimension.Stiffness.MatrixStiffnessFEM;
using ShearStiffnessFEM = Domain.Models.Dimension.Stiffness.ShearStiffnessFEM;

namespace PrefabPrint.Implementations.Converter.StruXML.Elements.MarkTypes
{
    public class FictitiousShellTypeConverterService : MarkConverterService<IFictitiousShellMark>, IFictitiousShellTypeConverterService
    {
        public IFictitiousShellMark Convert(Virtual_shell_type shell, IElement element, IGeometry geometry)
        {
            var coverMark = AddCoverMark(element.MarkGuid, element.Name, geometry);
            coverMark.Density = shell.Density;

            return SetStiffness(coverMark, shell);
        }
        public List<Contour_type> GetGeometry(Virtual_shell_type shell)
        {
            return shell.Region.Contour;
        }

        /// <summary>
        /// Creates the mark with type FictitiousShell and attaches the geometry; Convert sets
        /// density and stiffness afterwards.
        /// </summary>
        private IFictitiousShellMark AddCoverMark(Guid guid, string name, IGeometry geometry)
        {
            var coverMark = NewMark<FictitiousShellMark>(ElementType.FictitiousShell, guid, name);
            coverMark.Geometry = geometry;
            
            return coverMark;
        }

        /// <summary>
        /// The membrane and flexural blocks map component by component (Xx, Xy, Yy, Gxy) into
        /// MatrixStiffnessFEM, and shear takes only Xz and Yz. Values are copied unchanged, and a
        /// null stiffness block on the shell makes the property access throw.
        /// </summary>
        private static IFictitiousShellMark SetStiffness(IFictitiousShellMark fictitiousShellMark, Virtual_shell_type shell)
        {
            fictitiousShellMark.MembraneStiffness = new MatrixStiffnessFEM{
                XX = shell.Membrane_stiffness.Xx, 
                XY = shell.Membrane_stiffness.Xy, 
                YY = shell.Membrane_stiffness.Yy, 
                GXY= shell.Membrane_stiffness.Gxy,
            };
            fictitiousShellMark.FlexuralStiffness= new MatrixStiffnessFEM
            {
                XX = shell.Flexural_stiffness.Xx,
                XY = shell.Flexural_stiffness.Xy,
                YY = shell.Flexural_stiffness.Yy,
                GXY = shell.Flexural_stiffness.Gxy,
            };
            fictitiousShellMark.ShearStiffness = new ShearStiffnessFEM
            {
                XZ= shell.Shear_stiffness.Xz,
                YZ= shell.Shear_stiffness.Yz,
            };
            return fictitiousShellMark;
        }
    }
}
