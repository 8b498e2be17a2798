/*
 * Builds one install manager from installmanager.xml beside the program, with its log sent to the
 * trace, and starts a network discovery when the window loads. When the manager reports that
 * discovery is complete, the handler moves the list update onto the window's dispatcher and
 * replaces the list's items with one DeviceData for each discovered device.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using IXVEVO.CommonTools.CSI;
using IXVEVO.InstallManager.CSI;

namespace UserInterface_Test_WPF
{
    /// <summary>
    /// Lists the network printers the install manager's discovery finds, one DeviceData a row.
    /// </summary>
    public partial class Window1 : Window
    {
        private readonly CSIInstallManager m_installManager = new CSIInstallManager(new TraceLogger(),
            Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "installmanager.xml"));

        public Window1()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The handler is attached before discovery starts, so a completion raised during the
            // start call is still seen; BeginInvoke lets the event come from any thread, and
            // ToList takes the device list once, at completion.
            m_installManager.NetworkDeviceDiscoveryComplete += (s, args) => Dispatcher.BeginInvoke(new Action(() =>
                DeviceList.ItemsSource = m_installManager.GetDiscoveredNetworkDevices().Select(d => new DeviceData(d)).ToList()));
            m_installManager.StartNetworkDeviceDiscovery(m_installManager.NetworkModelFilter, null, DeviceDiscoveryType.DiscoveryAll);
        }

        /// <summary>
        /// The install manager's log, on the trace.
        /// </summary>
        private class TraceLogger : ILogger
        {
            /// <summary>
            /// Each message is written under its LogCat name as the trace category; verbosity is
            /// not used, report lines go under "Report", and performance markers go under "Perf"
            /// without their flag.
            /// </summary>
            public void LogVerbose(string message, LogCat category) { Trace.WriteLine(message, category.ToString()); }
            public void LogVerbose(string message, LogCat category, LogVerb verbosity) { Trace.WriteLine(message, category.ToString()); }
            public void LogInfo(string message, LogCat category) { Trace.WriteLine(message, category.ToString()); }
            public void LogWarning(string message, LogCat category) { Trace.WriteLine(message, category.ToString()); }
            public void LogError(string message, LogCat category) { Trace.WriteLine(message, category.ToString()); }
            public void LogError(Exception exception, LogCat category) { Trace.WriteLine(exception, category.ToString()); }
            public void InstallReportInfo(string keyEqualsValue) { Trace.WriteLine(keyEqualsValue, "Report"); }
            public void PerfReportTrace(string marker, bool flag) { Trace.WriteLine(marker, "Perf"); }
        }
    }
}
