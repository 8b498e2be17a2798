/*
 * Code-behind for the found-networks list. When the ListView's selection changes and it shows a
 * GridView, every column is resized to fit its current content. OnAction forwards the page's other
 * routed events to PageActions.Run.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using IXVEVO.UserInterface.CSI.ViewModel;

namespace IXVEVO.UserInterface.CSI.View
{
    /// <summary>
    /// Interaction logic for WifiNetworksFoundPageView.xaml
    /// </summary>
    public partial class WifiNetworksFoundPageView : UserControl
    {
        public WifiNetworksFoundPageView()
        {
            InitializeComponent();
        }

        private void ListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            // A sender that is not a ListView, or a ListView whose View is not a GridView, is
            // ignored.
            if ( sender != null )
            {
                ListView list = sender as ListView;

                if (list != null)
                {
                    GridView view = list.View as GridView;
                    if (view != null)
                    {
                        ResetColumnWidths(view);
                    }
                }
            }
        }

        /// <summary>
        /// Public, so it can be called with any GridView; a null argument does nothing.
        /// </summary>
        public void ResetColumnWidths(GridView gridView)
        {
            if (gridView != null)
            {
                foreach (var column in gridView.Columns)
                {
                    // An auto-sized column reports a NaN width. Setting NaN again would not change
                    // the property, so a fixed width is set first. Going back to NaN below then
                    // makes WPF measure the column afresh.
                    if (double.IsNaN(column.Width))
                        column.Width = column.ActualWidth;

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
