using System.Timers;
using System.Windows;
using System.Windows.Controls;

namespace IXVEVO.UserInterface.CSI.View
{
    /// <summary>
    /// Interaction logic for ProgressAnimation.xaml
    /// </summary>
    public partial class ProgressAnimation : UserControl
    {
        private Timer timer;

        public ProgressAnimation()
        {
            InitializeComponent();
            this.Loaded += OnLoaded;
        }

        void OnLoaded(object sender, RoutedEventArgs e)
        {
            // A tick every 100 ms, turning 30 degrees each time, gives one full turn every 12
            // ticks, or 1.2 seconds. A timer from an earlier load is released first.
            if (timer != null)
            {
                timer.Dispose();
            }
            timer = new Timer(100);
            timer.Elapsed += OnTimerElapsed;
            timer.Start();
        }
        delegate void VoidDelegate();
        void OnTimerElapsed(object sender, ElapsedEventArgs e)
        {
            // System.Timers raises Elapsed on a pool thread, so the angle change is marshalled
            // onto the UI thread.
            rotationCanvas.Dispatcher.Invoke(new VoidDelegate(() =>
            {
                this.SpinnerRotate.Angle += 30.0;
                // The angle wraps from 360 back to 0, so it stays within 0 to 330.
                if (SpinnerRotate.Angle == 360)
                {
                    this.SpinnerRotate.Angle = 0.0;
                }
            }), null);
        }
    }
}
