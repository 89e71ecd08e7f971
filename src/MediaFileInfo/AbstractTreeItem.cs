using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace MediaFileInfo
{
    /// <summary>
    /// An item of a scan result tree: its text, its children, whether it is expanded and whether
    /// the user keeps it (IsChecked, shown on the root items).
    /// </summary>
    public abstract class AbstractTreeItem : INotifyPropertyChanged
    {
        private bool? isChecked = true;
        private bool isExpanded;

        public event PropertyChangedEventHandler PropertyChanged;

        public abstract string Text { get; }

        public virtual IEnumerable<AbstractTreeItem> Children
        {
            get { return Enumerable.Empty<AbstractTreeItem>(); }
        }

        public bool HasChildren
        {
            get { return Children.Any(); }
        }

        /// <summary>Depth in the tree; the root items are 0.</summary>
        public int Level { get; internal set; }

        public bool IsRoot
        {
            get { return Level == 0; }
        }

        /// <summary>The indent of the item's row, 16 a level.</summary>
        public double Indent
        {
            get { return Level * 16; }
        }

        public bool? IsChecked
        {
            get { return isChecked; }
            set
            {
                isChecked = value;
                OnPropertyChanged("IsChecked");
            }
        }

        public bool IsExpanded
        {
            get { return isExpanded; }
            set
            {
                if (isExpanded == value || !HasChildren)
                    return;
                isExpanded = value;
                OnPropertyChanged("IsExpanded");
            }
        }

        private void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
    }

    /// <summary>
    /// The rows a VirtualizingTreeView shows: the root items and, below each expanded item, its
    /// children, one level further in.
    /// </summary>
    public class TreeData
    {
        private readonly ObservableCollection<AbstractTreeItem> items = new ObservableCollection<AbstractTreeItem>();

        public ObservableCollection<AbstractTreeItem> Items
        {
            get { return items; }
        }

        public void AddRootItems(IEnumerable<AbstractTreeItem> roots)
        {
            foreach (AbstractTreeItem root in roots)
                Show(root, 0, items.Count);
        }

        private int Show(AbstractTreeItem item, int level, int index)
        {
            item.Level = level;
            item.PropertyChanged -= Item_PropertyChanged;
            item.PropertyChanged += Item_PropertyChanged;
            items.Insert(index++, item);
            if (item.IsExpanded)
                foreach (AbstractTreeItem child in item.Children)
                    index = Show(child, level + 1, index);
            return index;
        }

        private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            AbstractTreeItem item = (AbstractTreeItem)sender;
            int index = items.IndexOf(item);
            if (e.PropertyName != "IsExpanded" || index < 0)
                return;
            if (item.IsExpanded)
            {
                foreach (AbstractTreeItem child in item.Children)
                    index = Show(child, item.Level + 1, index + 1) - 1;
            }
            else
            {
                while (index + 1 < items.Count && items[index + 1].Level > item.Level)
                    items.RemoveAt(index + 1);
            }
        }
    }
}
