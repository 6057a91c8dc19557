using System.Collections.Generic;
using FluentPDF.Common;
using iText.Layout.Element;

namespace FluentPDF.Canvas.Content
{
    /// <summary>
    /// Collects block elements into one content object; Build returns to the owning builder.
    /// </summary>
    public interface IContentBuilder<out TBuilder> : IBuilder<TBuilder>
    {
        /// <summary>
        /// Adds one block element without any action.
        /// </summary>
        IContentBuilder<TBuilder> Add(IBlockElement element);

        /// <summary>
        /// Adds several block elements in enumeration order.
        /// </summary>
        IContentBuilder<TBuilder> Add(IEnumerable<IBlockElement> elements);

        /// <summary>
        /// Add Element with optional added actions. 
        /// This action can't be accessed and assigned to new actions later.
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        IContentBuilder<TBuilder> Add(BlockElementAction element);

        /// <summary>
        /// Same as the single BlockElementAction overload for several elements; their actions can't
        /// be reached later either.
        /// </summary>
        IContentBuilder<TBuilder> Add(IEnumerable<BlockElementAction> elements);
    }
}
