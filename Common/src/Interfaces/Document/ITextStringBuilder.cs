using System.Text;

namespace Common.Interfaces.Document {

    /// <summary>
    /// Fluent interface of TextStringBuilder containing overrides
    /// for append content, add line and more.
    /// </summary>
    public interface ITextStringBuilder<out TBuilder> {

        #region | Interface |

        /// <summary>
        /// Clear the set values
        /// </summary>
        /// <returns></returns>
        TBuilder Clear();

        /// <summary>
        /// Delete content at the provided index
        /// </summary>
        /// <returns></returns>
        TBuilder Delete(int startIndex, int length);

        /// <summary>
        /// Append a blank line
        /// </summary>
        /// <returns></returns>
        TBuilder AppendLine();

        /// <summary>
        /// Append string and end the line
        /// </summary>
        /// <param name="content">Content to add</param>
        /// <returns></returns>
        TBuilder AppendLine(string content);

        /// <summary>
        /// Append string builder and end the line
        /// </summary>
        /// <param name="content">Content to add</param>
        /// <returns></returns>
        TBuilder AppendLine(StringBuilder content);

        /// <summary>
        /// Append a string
        /// </summary>
        /// <param name="content">Content to add</param>
        /// <returns></returns>
        TBuilder Append(string content);

        /// <summary>
        /// Append a string builder
        /// </summary>
        /// <param name="content">Content to add</param>
        /// <returns></returns>
        TBuilder Append(StringBuilder content);

        /// <summary>
        /// Append a string at a index
        /// </summary>
        /// <param name="content"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        TBuilder Append(string content, int index);

        /// <summary>
        /// Append a string builder at a index
        /// </summary>
        /// <param name="content"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        TBuilder Append(StringBuilder content, int index);

        /// <summary>
        /// When set, the text shown is marked with an ellipsis at its end.
        /// </summary>
        TBuilder IsEllipsisAtEnd(bool isEllipsisAtEnd);

        /// <summary>
        /// Removes the last line even when it is empty.
        /// </summary>
        TBuilder RemoveLastLine();

        /// <summary>
        /// Skips trailing empty lines and removes the last line that holds content.
        /// </summary>
        TBuilder RemoveLastNonEmptyLine();

        /// <summary>
        /// Returns the text built so far without clearing it.
        /// </summary>
        string GetCurrentValue();

        #endregion

    }

}
