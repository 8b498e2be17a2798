using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls.Primitives;
using IXVEVO.UserInterface.CSI.ViewModel;

namespace IXVEVO.UserInterface.CSI.View
{
    /// <summary>
    /// What the pages' event handlers do: run the page view model's method that the element's
    /// Tag names, through ActionInvoker, with the toggle's state for a bool parameter, the event
    /// for a RoutedEventArgs one, and nothing else for none.
    /// </summary>
    internal static class PageActions
    {
        public static void Run(object sender, RoutedEventArgs e)
        {
            FrameworkElement element = sender as FrameworkElement;
            FrameworkContentElement content = sender as FrameworkContentElement;
            object viewModel = element != null ? element.DataContext : content.DataContext;
            string name = (string)(element != null ? element.Tag : content.Tag);
            if (viewModel == null)
            {
                return;
            }
            ParameterInfo[] parameters = viewModel.GetType().GetMethods().First(m => m.Name == name).GetParameters();
            object[] args = new object[0];
            if (parameters.Length == 1)
            {
                args = new object[] { parameters[0].ParameterType == typeof(bool) ? (object)(((ToggleButton)sender).IsChecked == true) : e };
            }
            ActionInvoker.Run(viewModel, name, args);
        }
    }
}
