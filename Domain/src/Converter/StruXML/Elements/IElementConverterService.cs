/*
 * Declares element conversion in two steps. Convert receives the section materials, then the
 * getters return the elements and each kind of mark: bar, fictitious bar, cover, fictitious shell,
 * slab and panel.
 */
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Mark.Panels;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Models.Dimension.SectionMaterial;
using PribeDex.Interop.StruXml.Data;
using System;
using System.Collections.Generic;

namespace Domain.Converter.StruXML.Elements
{
    public interface IElementConverterService
    {
        /// <summary>
        /// This is the only member that takes input; every getter below takes no arguments.
        /// </summary>
        void Convert(IEnumerable<ISectionMaterial> sectionMaterials);
        IEnumerable<IElement> GetElements();
        IEnumerable<IBarMark> GetBarMarks();
        IEnumerable<IFictitiousBarMark> GetFictitiousBarMarks();
        IEnumerable<ICoverMark> GetCoverMarks();
        IEnumerable<IFictitiousShellMark> GetFictitiousShellMarks();
        IEnumerable<ISlabMark> GetSlabMarks();
        IEnumerable<IPanelMark> GetPanelMarks();
    }
}
