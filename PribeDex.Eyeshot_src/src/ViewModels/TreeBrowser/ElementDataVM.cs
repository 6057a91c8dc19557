using System;
using Domain.DataTransferObject.Enums;
using PribeDex.Eyeshot_src.Element;

namespace PribeDex.Eyeshot_src.ViewModels.TreeBrowser
{
    /// <summary>
    /// A leaf of the tree browser: one element, whose Id is the id of its viewport entity.
    /// </summary>
    public class ElementDataVM : BaseDataVM
    {
        public ElementDataVM(ElementData elementData) : base(elementData.ElementName)
        {
            Id = elementData.ElementId;
            ElementGuid = elementData.ElementGuid;
            ElementType = elementData.ElementType;
        }

        public int Id { get; }

        public Guid ElementGuid { get; }

        public ElementType ElementType { get; }

        /// <summary>
        /// Chosen in the tree's list; raises PropertyChanged, which the element handler follows.
        /// </summary>
        public bool IsSelected
        {
            get => isSelected;
            set => Set(ref isSelected, value);
        }

        private bool isSelected;
    }
}
