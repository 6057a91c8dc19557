/*
 * Holds a dialog's message text in a StringBuilder and chains edits. Each edit ends in Changed,
 * which rebuilds Text, so bound views see every change. Appends that go through Append(string)
 * also raise BufferAppendedHandler with only the added text.
 */
using System;
using System.Text;
using Common.ExtensionMethods;
using Common.Interfaces.Document;
using Common.ViewModels.Base;

namespace Common.ViewModels.Dialogs
{
    /// <summary>
    /// The message text of a dialog. Every change is passed on to <see cref="Text"/>, which the
    /// dialog shows, unless the dialog is refreshed by <see cref="Update"/> instead.
    /// </summary>
    public sealed class TextStringBuffer : BaseViewModel, ITextStringBuffer
    {
        private readonly StringBuilder stringBuilder = new StringBuilder();
        private bool isEllipsisAtEnd;

        /// <summary>
        /// Starts with an empty handler so it can be raised without a null check. It is not raised
        /// by inserts, deletes, clears or line removals.
        /// </summary>
        public event EventHandler<string> BufferAppendedHandler = (sender, text) => { };

        /// <summary>
        /// The text as shown, with "..." after it while <see cref="IsEllipsisAtEnd"/> is set.
        /// </summary>
        private string text = string.Empty;

        public string Text
        {
            get => text;
            private set => Set(ref text, value);
        }

        public void Update()
        {
            // The ellipsis is added only to Text; GetCurrentValue and ToString return the text
            // without it.
            Text = isEllipsisAtEnd ? stringBuilder + "..." : stringBuilder.ToString();
        }

        public ITextStringBuffer Clear()
        {
            stringBuilder.Clear();
            return Changed();
        }

        public ITextStringBuffer Delete(int startIndex, int length)
        {
            // StringBuilder.Remove throws ArgumentOutOfRangeException when the range runs past the
            // end of the text.
            stringBuilder.Remove(startIndex, length);
            return Changed();
        }

        public ITextStringBuffer AppendLine()
        {
            return Append(Environment.NewLine);
        }

        public ITextStringBuffer AppendLine(string content)
        {
            // The handler receives the content with the newline, for example "a" followed by
            // Environment.NewLine.
            return Append(content + Environment.NewLine);
        }

        public ITextStringBuffer AppendLine(StringBuilder content)
        {
            return AppendLine(content.ToString());
        }

        public ITextStringBuffer Append(string content)
        {
            stringBuilder.Append(content);
            // Raised after the text is added but before Text is rebuilt.
            BufferAppendedHandler(this, content);
            return Changed();
        }

        public ITextStringBuffer Append(StringBuilder content)
        {
            return Append(content.ToString());
        }

        public ITextStringBuffer Append(Exception content)
        {
            return Append(content.ToString());
        }

        public ITextStringBuffer Append(string content, int index)
        {
            // Inserts at index rather than appending, so the appended handler is not raised; an
            // index past the end throws.
            stringBuilder.Insert(index, content);
            return Changed();
        }

        public ITextStringBuffer Append(StringBuilder content, int index)
        {
            return Append(content.ToString(), index);
        }

        public ITextStringBuffer IsEllipsisAtEnd(bool isEllipsisAtEndInput)
        {
            // Only the flag changes here; Changed then rebuilds Text at once to add or drop the
            // "...".
            isEllipsisAtEnd = isEllipsisAtEndInput;
            return Changed();
        }

        public ITextStringBuffer RemoveLastLine()
        {
            stringBuilder.RemoveLastLine();
            return Changed();
        }

        public ITextStringBuffer RemoveLastNonEmptyLine()
        {
            stringBuilder.RemoveLastNonEmptyLine();
            return Changed();
        }

        public string GetCurrentValue()
        {
            return stringBuilder.ToString();
        }

        public override string ToString()
        {
            return GetCurrentValue();
        }

        private ITextStringBuffer Changed()
        {
            Update();
            return this;
        }
    }
}
