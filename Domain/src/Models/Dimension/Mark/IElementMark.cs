/*
 * Base for every mark interface in this model: a model with an element type and a name, yes/no
 * checks that classify the mark, and a generic deep copy.
 */
using System;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.ElementDefinition;
using Common;
using Common.Enum;

namespace Domain.Models.Dimension.Mark
{
    public interface IElementMark : IModel
    {
        #region Properties
        ElementType Type { get; set; }
        string Name { get; set; }
        #endregion

        #region Methods
        double MaximumElevationHeight(IElement element);
        
        #endregion
        #region Checks
        
        bool IsPlane();
        bool IsFEMMark();
        bool IsFEMShell();
        bool IsPhysicalPlane();
        bool IsPhysicalBar();
        bool IsPhysical();
        /// <summary>
        /// T must be an IElementMark, so the caller chooses which mark interface the copy is
        /// returned as.
        /// </summary>
        T DeepCopy<T>() where T : IElementMark;
        #endregion
    }
}
