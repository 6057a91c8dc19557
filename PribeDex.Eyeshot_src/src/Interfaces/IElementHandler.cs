using PribeDex.Eyeshot_src.Element;
using PribeDex.Eyeshot_src.ViewModels.TreeBrowser;
using System.Collections.Generic;

namespace PribeDex.Eyeshot_src.Interfaces
{
    /// <summary>
    /// Delegate for the <see cref="IElementHandler.ElementSelectionChangedEvent"/> event.
    /// </summary>
    /// <param name="sender">Element selection associated with the event raised.</param>
    /// <param name="e">Object containing event arguments.</param>
    public delegate void ElementSelectionChangedEventHandler(object sender, ElementSelectionChangedEventArgs e);

    /// <summary>
    /// Interface definition to implement elements selection.
    /// </summary>
    public interface IElementHandler
    {
        /// <summary>
        /// Event raised when a new entity is added into or removed from the selection.
        /// </summary>
        /// <remarks>
        /// The delegate type for this event is defined by <see cref="ElementSelectionChangedEventHandler"/> type.
        /// </remarks>
        event ElementSelectionChangedEventHandler ElementSelectionChangedEvent;

        /// <summary>
        /// Selects all entities of the Viewport.
        /// </summary>
        /// <seealso cref="DeselectAll()"/>
        /// <seealso cref="Select(int)"/>
        /// <seealso cref="Select(IEnumerable{int})"/>
        void SelectAll();

        /// <summary>
        /// Deselects all entities of the Viewport.
        /// </summary>
        /// <seealso cref="SelectAll()"/>
        /// <seealso cref="RemoveFromSelection(IEnumerable{int})"/>
        /// <seealso cref="RemoveFromSelection(int)"/>
        void DeselectAll();

        /// <summary>
        /// Selects a single entity by its id.
        /// </summary>
        /// <param name="id">The id of the entity to select.</param>
        /// <seealso cref="SelectAll()"/>
        void Select(int id);

        /// <summary>
        /// Selects a list of entities of the Viewport where .Id is contained inside the idList param.
        /// </summary>
        /// <param name="idList">A list containing all the entity ids to select.</param>
        /// <seealso cref="SelectAll()"/>
        void Select(IEnumerable<int> idList);

        /// <summary>
        /// Selects a list of entities and adds them to the selection.
        /// </summary>
        /// <param name="idList">A an enumarable containing all the entity ids to add to the selection.</param>
        /// <seealso cref="Select(int)"/>
        void AddToSelection(IEnumerable<int> idList);

        /// <summary>
        /// Selects a single entity and adds it to the selection.
        /// </summary>
        /// <param name="id">The id of the entity to add to the selection.</param>
        /// <seealso cref="Select(IEnumerable{int})"/>
        void AddToSelection(int id);

        /// <summary>
        /// Selects a list of existing entities and removes them from the selection.
        /// </summary>
        /// <param name="idList">A list containing all the entity ids to remove to the selection.</param>
        /// <seealso cref="DeselectAll()"/>
        /// <seealso cref="RemoveFromSelection(int)"/>
        void RemoveFromSelection(IEnumerable<int> idList);

        /// <summary>
        /// Selects a single entity and removes it from the selection.
        /// </summary>
        /// <param name="id">The id of the entity to remove from the selection.</param>
        /// <seealso cref="DeselectAll()"/>
        /// <seealso cref="RemoveFromSelection(IEnumerable{int})"/>
        void RemoveFromSelection(int id);

        /// <summary>
        /// Performs remove and add operations on the selection. Single events are sent both for removed and added entities.
        /// <para>If, for performances reason, you need to modify a selection with a large number of entities at once,
        /// you can call the 'ChangeSelection' so that only one 'ElementSelectionChangedEvent' event is raised,
        /// otherwise for every added/removed entity an event will be raised.</para>
        /// </summary>
        /// <param name="added">Collection of added items</param>
        /// <param name="removed">Collection of removed items</param>
        void ChangeSelection(IEnumerable<int> added, IEnumerable<int> removed);

        /// <summary>
        /// Get all selected entities.
        /// </summary>
        /// <returns>The selected entity list.</returns>
        /// <seealso cref="GetSelectionData()"/>
        List<int> GetSelection();

        /// <summary>
        /// Get all selected entities.
        /// </summary>
        /// <returns>The selected entity list.</returns>
        /// <seealso cref="GetSelection()"/>
        List<ElementDataVM> GetSelectionData();
    }
}
