using System;

namespace IXVEVO.CommonTools.CSI
{
    /// <summary>
    /// Outcome of an install manager operation.
    /// </summary>
    public enum ReturnStatusType
    {
        Success,
        Success_RebootRequired,
        OperationSuccess,
        OperationFail,
        OperationPending,
        FinishedFailed,
        FinishedFailError,
        FinishedSuccessError,
        Cancelled,
        ReturnStatusTypeStatusUnknown
    }

    /// <summary>
    /// The install manager phase a status or completion event belongs to.
    /// </summary>
    public enum StatusEventType
    {
        ScanningSystemForCompatibility,
        PreparingToInstallInProgress,
        PnPDeviceConnectionInProgress,
        PnPDeviceDisconnectInProgress,
        PnPConnectInProgress,
        NetworkDeviceDiscoveryInProgress,
        ClearingPrinterQueuesInProgress,
        InstallingPrintQueuesInProgress,
        ConfiguringPrintQueuesInProgress,
        InstallInProgress,
        UninstallInProgress,
        PerformingPostInstallTasks,

        /// <summary>The NetworkDeviceDiscoveryComplete event's type, under its other name.</summary>
        NetworkDiscoveryComplete = NetworkDeviceDiscoveryInProgress
    }

    /// <summary>
    /// A step of a running phase.
    /// </summary>
    public class StatusEventData : EventArgs
    {
        public StatusEventType EventType { get; set; }
        public ReturnStatusType CurrentStatus { get; set; }
        public int CurrentStep { get; set; }
        public int NumberOfSteps { get; set; }
    }

    /// <summary>
    /// The end of a phase.
    /// </summary>
    public class CompletionEventData : EventArgs
    {
        public StatusEventType EventType { get; set; }
        public ReturnStatusType Status { get; set; }
    }

    /// <summary>
    /// Errors the install manager reports to the user.
    /// </summary>
    public enum UserError
    {
        StartDeviceDiscoveryError
    }
}
