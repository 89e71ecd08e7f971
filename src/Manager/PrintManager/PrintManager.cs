/*
 * Lays out an item collection as printable fixed pages. Each item is wrapped in a templated
 * ListViewItem, and the items are split into page-sized chunks. Each chunk is placed on a grid
 * under a title. The public report methods work out page capacity from the entry size, and
 * CreateOneFixedPage places entries by their index within the chunk, so both rely on the same page
 * constants.
 */
using System.Collections.Generic;
using System.Windows.Documents;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Markup;

namespace MediaBase.Manager.PrintManager
{
    class PrintManager
    {
        const double pageWidth = 816;
        const double pageHeight = 1056;
        const double blockWidth = 672;
        const double topSpace = 120;
        const double borderMargin = 72;


        
    
        /// <summary>
        /// Rows that fit below the title area, truncated. For example, entryheight 100 gives (1056
        /// - 120) / 100 = 9.
        /// </summary>
        static int getPageMax(int entryheight)
            {
                double printableHeight = pageHeight - topSpace; 
                return (int)(printableHeight / entryheight);
            }


        /// <summary>
        /// Entries per row across the block width, truncated. For example, entrywidth 200 gives 672
        /// / 200 = 3.
        /// </summary>
        static int getRowMax(int entrywidth)
        {
            return (int)(blockWidth / entrywidth);
        }

        static FixedPage CreateOneFixedPage(List<ListViewItem> items, string title, int entryheight, int entrywidth)
        {
            
            int maxPerRow = getRowMax(entrywidth);

            FixedPage page =
                new FixedPage()
                {
                    Background = Brushes.White,
                    Width = pageWidth,
                    Height = pageHeight
                };

            System.Windows.Controls.TextBlock pageTitle = new System.Windows.Controls.TextBlock();
            pageTitle.Text = "MediaBase - " + title;
            pageTitle.FontSize = 24;
            pageTitle.FontFamily = new FontFamily("Arial");
            FixedPage.SetLeft(pageTitle, borderMargin);
            FixedPage.SetTop(pageTitle, borderMargin);
            page.Children.Add(pageTitle);

            // i steps through the first index of each row, j - i is the column and i / maxPerRow
            // is the row. For example, with 3 per row, height 100 and width 200, item 4 sits at
            // column 1, row 1: left 200 + 72 = 272 and top 100 + 120 = 220.
            for (int i = 0; i < items.Count; i += maxPerRow)
            {
                for (int j = i; j < i + maxPerRow && j < items.Count; j++)
                {
                    items[j].HorizontalAlignment = HorizontalAlignment.Left;

                    Border singleEntry = new Border();
                    singleEntry.Width = entrywidth;
                    singleEntry.BorderThickness = new Thickness(1);
                    singleEntry.BorderBrush = Brushes.Transparent;
                    singleEntry.Child = items[j];
                    
                    FixedPage.SetLeft(singleEntry, entrywidth * (j-i) + borderMargin); 
                    FixedPage.SetTop(singleEntry, (entryheight) *(i/ maxPerRow ) + topSpace);

                    // Show the rendered WPF elements that representing the report's row in UI.
                    page.Children.Add(singleEntry);
                }

                
            }


            // A transparent rectangle over the whole page, added last so it lies above the
            // entries.
            Rectangle rect = new Rectangle();
            rect.Width = pageWidth;
            rect.Height = pageHeight;
            rect.Fill = new SolidColorBrush(Colors.Transparent);
            FixedPage.SetLeft(rect, 0);
            FixedPage.SetTop(rect, 0);
            page.Children.Add(rect);
            
            Size size = new Size(pageWidth, pageHeight);
            // Measuring and arranging at page size gives the elements their layout before the page
            // goes into the document.
            page.Measure(size);
            page.Arrange(new Rect(new Point(), size));
            page.UpdateLayout();
            
            return page;
        }

        /// <summary>
        /// Single-column report; the overload below does the paging.
        /// </summary>
        public static FixedDocument CreateMyWPFControlReport(System.Windows.Controls.ItemCollection items, System.Windows.DataTemplate template, string title, int entryheight)
        {
            // The block's whole width puts one entry per row.
            return CreateMyWPFControlReport(items, template, title, entryheight, (int)blockWidth);
        }

        public static FixedDocument CreateMyWPFControlReport(System.Windows.Controls.ItemCollection items, System.Windows.DataTemplate template, string title, int entryheight,int entrywidth)
        {
            
            int maxPerPage = PrintManager.getPageMax(entryheight);
            int maxPerRow = PrintManager.getRowMax(entrywidth);
            
            FixedDocument doc = new FixedDocument();
            doc.DocumentPaginator.PageSize = new Size(pageWidth, pageHeight);

            // Each page takes rows times columns items. For example, 9 rows of 3 is 27, so 60
            // items give pages of 27, 27 and 6.
            for (int i = 0; i < items.Count; i += maxPerPage * maxPerRow )
            {
                // The fixed page is attached to this PageContent through IAddChild once its
                // entries are built.
                PageContent page = new PageContent();
                List<ListViewItem> overviewforthispage = new List<ListViewItem>();  

                // Wrap each item of this page in a ListViewItem using the given template,
                // without exceeding the page's capacity or the item count.
                for (int j = i; j < i + maxPerPage * maxPerRow && j < items.Count; j++)
                {
                    ListViewItem thisOne = new ListViewItem();
                    // The data item is shown through the given template, and the wrapper's style
                    // is set to null.
                    thisOne.Style = null;
                    thisOne.Content = items[j];
                    thisOne.ContentTemplate = template;
                    overviewforthispage.Add(thisOne);
                }

                // Create a FixedPage holding the items of this page

                FixedPage fixedPage = PrintManager.CreateOneFixedPage(overviewforthispage, title, entryheight, entrywidth);

                ((System.Windows.Markup.IAddChild)page).AddChild(fixedPage);

                // Finally add the page to the document.
                doc.Pages.Add(page);
            }
            // An empty collection yields a document with no pages.
            return doc;
        }



        
    }
}
