using System.Linq;
using Domain.Models.Dimension.Mark;
using Domain.Services.Element;

namespace PrefabPrint.Services.Element
{
    public partial class ElementJoinedMarkService
    {
        /// <summary>
        /// The mark joined with the element that refers to it; null when there is no mark or no
        /// such element.
        /// </summary>
        private IElementDefinition<T> MergeElementWithMark<T>(T mark) where T : IElementMark
        {
            if (mark == null)
                return null;

            var element = unitOfWork.ElementRepository.GetElementsFromMarkGuids(new[] { mark.Guid }).FirstOrDefault();
            if (element == null)
                return null;

            return new ElementDefinition<T>(unitOfWork) { Element = element, Mark = mark };
        }
    }
}
