/*
 * Code-behind for a list page whose grid-view columns are re-fitted to their content each time the
 * selection changes; action events go to PageActions.Run.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace IXVEVO.UserInterface.CSI.View
{
    /// <summary>
    /// Interaction logic for NetworkPrintersFoundPageView.xaml
    /// </summary>
    public partial class NetworkPrintersFoundPageView : UserControl
    {
        public NetworkPrintersFoundPageView()
        {
            InitializeComponent();
        }

        // dynamically set listview column width mode when selected
        private void ListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only a ListView whose view is a GridView gets its columns reset; any other sender is
            // ignored.
            if (sender != null)
            {
                var listView = sender as ListView;
                if (listView != null)
                {
                    var gridView = listView.View as GridView;
                    if (gridView != null)
                    {
                        ResetColumnWidths(gridView);
                    }
                }
            }
        }

        public void ResetColumnWidths(GridView gridView)
        {
            if (gridView != null)
            {
                foreach (GridViewColumn column in gridView.Columns)
                {
                    // Assigning NaN to a column already at NaN changes nothing, so its current
                    // rendered width is pinned first, making the next assignment a real change.
                    if (Double.IsNaN(column.Width))
                        column.Width = column.ActualWidth;

                    // Every column ends on NaN, auto width, so WPF re-measures it; a column shown
                    // 80 wide is pinned at 80, then re-fits, say to 120, for longer content.
                    column.Width = Double.NaN;
                }
            }
        }

        private void OnAction(object sender, RoutedEventArgs e)
        {
            PageActions.Run(sender, e);
        }
    }
}
