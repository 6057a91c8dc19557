/*
 * Fluent setters that write directly into a TextStyle shared with the owning builder, so the
 * changes apply to that builder's next paragraph. Return gives back the owner to continue the
 * outer chain.
 */
using System;
using FluentPDF.Common;
using FluentPDF.Enum;

namespace FluentPDF.Text.Style
{
    internal class TextStyleBuilder<TFacade> : ITextStyleBuilder<TFacade>, IFluentInterface
    {
        private readonly TFacade facade;
        /// <summary>
        /// Shared, not copied, so the owner must keep this same instance for the changes to take
        /// effect.
        /// </summary>
        private readonly TextStyle textStyleObject;

        internal TextStyleBuilder(TFacade facade, TextStyle textStyleObject)
        {
            this.facade = facade;
            this.textStyleObject = textStyleObject;
        }


        public ITextStyleBuilder<TFacade> Color(FluentPDF.Enum.Color color)
        {
            textStyleObject.Color = color;
            return this;
        }

        public ITextStyleBuilder<TFacade> Bold()
        {
            // The flags can only be switched on through this builder; nothing here clears them.
            textStyleObject.IsBold = true;
            return this;
        }

        public ITextStyleBuilder<TFacade> Italic()
        {
            textStyleObject.IsItalic = true;
            return this;
        }

        public ITextStyleBuilder<TFacade> UnderLine()
        {
            textStyleObject.IsUnderline = true;
            return this;
        }

        public ITextStyleBuilder<TFacade> Size(FluentPDF.Enum.FontSize size)
        {
            textStyleObject.Size = Conversion.FontSize(size);
            return this;
        }

        public ITextStyleBuilder<TFacade> Size(double fontSize)
        {
            // Stored as given, with no Conversion.FontSize step, unlike the enum overload.
            textStyleObject.Size = (float) fontSize;
            return this;
        }

        public TFacade Return()
        {
            return facade;
        }

        Type IFluentInterface.GetType()
        {
            return GetType();
        }
    }
}
