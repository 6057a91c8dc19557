using System;

namespace Common.Interfaces.Document {

    /// <summary>
    /// Buffer for building a text string with provided text
    /// </summary>
    public interface ITextStringBuffer : ITextStringBuilder<ITextStringBuffer> {

        #region | Event |

        /// <summary>
        /// Raised with the appended text each time the buffer grows, so a listener can mirror it
        /// live.
        /// </summary>
        event EventHandler<string> BufferAppendedHandler;

        #endregion

    }

}
