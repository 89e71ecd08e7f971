/*
 * A ListBox that shows the flat Items collection of its own TreeData, which callers reach through
 * Data. Double-clicking an element whose DataContext is an AbstractTreeItem flips its IsExpanded
 * and marks the event handled, unless DoubleClickExpand is false.
 */
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;
using MediaFileInfo;

namespace MediaBase.Structure.Controls
{
    public class VirtualizingTreeView : ListBox
    {
        #region Private Variables

        private TreeData _data;
        private bool doubleClickExpand = true;

        #endregion

        #region Constructors

        public VirtualizingTreeView()
        {
            this.MouseDoubleClick += new MouseButtonEventHandler(VTreeView_MouseDoubleClick);

            _data = new TreeData();

            // ItemsSource is bound once to this instance's collection. Data has no setter, so the
            // contents change only through that TreeData object.
            this.ItemsSource = _data.Items;
        }

        static VirtualizingTreeView()
        {
            // Makes WPF look for a theme style keyed by VirtualizingTreeView instead of the one
            // for ListBox.
            DefaultStyleKeyProperty.OverrideMetadata(
            typeof(VirtualizingTreeView),
            new FrameworkPropertyMetadata(typeof(VirtualizingTreeView)));
        }

        #endregion

        #region Properties

        public TreeData Data
        {
            get
            {
                return _data;
            }
        }

        public bool DoubleClickExpand
        {
            get
            {
                return doubleClickExpand;
            }
            set
            {
                doubleClickExpand = value;
            }
        }

        #endregion

        #region Event Handler

        void VTreeView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (DoubleClickExpand)
            {
                FrameworkElement tsp = e.OriginalSource as FrameworkElement;

                if (tsp != null)
                {
                    // The direct cast expects any non-null DataContext here to be an
                    // AbstractTreeItem. A null context falls through without toggling anything.
                    AbstractTreeItem tti = (AbstractTreeItem)tsp.DataContext;

                    if (tti != null)
                    {
                        tti.IsExpanded = !tti.IsExpanded;
                        e.Handled = true;
                    }
                }
            }
        }

        #endregion
    }
}
