/*
 * Adds in-place sorting to an ObservableCollection. Each Sort overload orders the current items
 * with LINQ and passes the result to ApplySort, which rearranges the collection through Move
 * calls, so observers receive move notifications instead of a rebuilt list.
 */
namespace MediaBase.Data.Structure
{
    using System.Collections.ObjectModel;
    using System.Collections.Generic;
    using System.Linq;
    using System;
    using System.ComponentModel;

    [Serializable]
    public class SortableObservableCollection<T> : ObservableCollection<T>
    {
        public SortableObservableCollection() : base() { }
        
        public void Sort<TKey>(Func<T, TKey> keySelector, ListSortDirection direction)
        {
            switch (direction)
            {
                case ListSortDirection.Ascending:
                    {
                        ApplySort(Items.OrderBy(keySelector));
                        break;
                    }
                case ListSortDirection.Descending:
                    {
                        ApplySort(Items.OrderByDescending(keySelector));
                        break;
                    }
            }
        }
        
        public void Sort<TKey>(Func<T, TKey> keySelector, IComparer<TKey> comparer)
        {
            ApplySort(Items.OrderBy(keySelector, comparer));
        }
        
        /// <summary>
        /// Walks the sorted list in order and moves each item to its target index, so the slots
        /// before it are already final. Example: [c,a,b] becomes [a,c,b] when a moves from 1 to 0,
        /// then [a,b,c] when b moves from 2 to 1, and c stays.
        /// </summary>
        private void ApplySort(IEnumerable<T> sortedItems)
        {
            var sortedItemsList = sortedItems.ToList();
            
            foreach (var item in sortedItemsList)
            {
                Move(IndexOf(item), sortedItemsList.IndexOf(item));
            }
        }
    }
}
