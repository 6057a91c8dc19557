/*
 * Extends ObservableCollection to add, remove or replace many items at once. It edits the
 * underlying Items list directly, so no per-item notifications fire. It then raises one Count
 * change, one indexer change and a single Reset collection change. Replace and ReplaceRange clear
 * the collection first, so after Replace the collection holds only that item.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Common.ExtensionMethods
{
    public class ObservableRangeCollection<T> : ObservableCollection<T>
    {
        public ObservableRangeCollection()
        {
        }

        public ObservableRangeCollection(IEnumerable<T> collection)
            : base(collection)
        {
        }

        public void AddRange(IEnumerable<T> collection)
        {
            // A null argument throws before anything changes, so the collection stays untouched.
            if (collection == null)
            {
                throw new ArgumentNullException(nameof(collection));
            }

            foreach (var i in collection)
            {
                // Writing to Items skips InsertItem, so no event fires for each item and the
                // reentrancy check is not run during the loop.
                Items.Add(i);
            }

            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Count)));
            // "Item[]" is the property name that bindings listen on for indexer changes.
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            // Reset tells listeners to re-read the whole collection, because one add or remove
            // event could not describe a batch of changes.
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        public void RemoveRange(IEnumerable<T> collection)
        {
            if (collection == null)
            {
                throw new ArgumentNullException(nameof(collection));
            }

            foreach (var i in collection)
            {
                // Each input item removes at most one equal element, and items that are not
                // present are ignored.
                Items.Remove(i);
            }

            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Count)));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        public void Replace(T item)
        {
            ReplaceRange(new[] { item });
        }

        public void ReplaceRange(IEnumerable<T> collection)
        {
            if (collection == null)
            {
                throw new ArgumentNullException(nameof(collection));
            }

            Items.Clear();

            foreach (var i in collection)
            {
                Items.Add(i);
            }

            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Count)));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}
