/*
 * Builds a window whose title is App.product and which lays itself out right to left when the
 * current thread's UI culture reads right to left.
 */
using System.Threading;
using System.Windows;

namespace RALNELIA
{
    /// <summary>
    /// The product study's description, from the resources.
    /// </summary>
    public partial class ReadMoreProdStudyInfo : Window
    {
        public ReadMoreProdStudyInfo()
        {
            InitializeComponent();
            Title = App.product;

            if (Thread.CurrentThread.CurrentUICulture.TextInfo.IsRightToLeft)
                FlowDirection = FlowDirection.RightToLeft;
        }
    }
}
