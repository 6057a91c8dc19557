using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace PribeDex.Eyeshot_src.Element
{
    /// <summary>
    /// Arguments for the <see cref="Interfaces.ElementSelectionChangedEventHandler"/> delegated event.
    /// </summary>
    public class ElementSelectionChangedEventArgs : System.EventArgs
    {
        /// <summary>List of added items.</summary>
        public readonly ReadOnlyCollection<int> Added;

        /// <summary>List of removed items.</summary>
        public readonly ReadOnlyCollection<int> Removed;

        /// <summary>
        ///     Default constructor.
        /// </summary>
        /// <param name="added">List of added items.</param>
        /// <param name="removed">List of removed items.</param>
        public ElementSelectionChangedEventArgs(IList<int> added, IList<int> removed)
        {
            // The collections wrap the given lists without copying them, so later changes to those
            // lists show through; a null list throws here.
            Added = new ReadOnlyCollection<int>(added);
            Removed = new ReadOnlyCollection<int>(removed);
        }
    }
}
