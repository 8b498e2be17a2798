using System;

namespace IXVEVO.CommonTools.CSI
{
    /// <summary>
    /// Facts about the device connection the installer keeps while it runs; any combination may
    /// hold at once.
    /// </summary>
    [Flags]
    public enum ConnectionStatusType
    {
        CommunicatingWithWiFiManagedNetwork = 1 << 0,
        ConfiguredDeviceSelected = 1 << 1,
        ConnectionChoicePageVisited = 1 << 2,
        Converged = 1 << 3,
        ConvergenceComplete = 1 << 4,
        CurrentNetworkIsActive = 1 << 5,
        ExpectedStateNetwork = 1 << 6,
        ExpectedStatePnPDeviceDisconnectInProgress = 1 << 7,
        IsBasicConnected = 1 << 8,
        IsWirelessConnected = 1 << 9,
        Network = 1 << 10,
        NetworkError = 1 << 11,
        NetworkHardwarePlugFailure = 1 << 12,
        NoUSBCablePresent = 1 << 13,
        PnPConnectedSuspend = 1 << 14,
        PnPConvergenceComplete = 1 << 15,
        PnPMonitoring = 1 << 16,
        PoweredOff = 1 << 17,
        USBSOW = 1 << 18,
        USBSOWExpectedInstall = 1 << 19,
        UnsecuredNetwork = 1 << 20,
        UsbCableConnected = 1 << 21,
        UsbPresent = 1 << 22,
        UsbSetupWarrior = 1 << 23,
        UsbSowInProgress = 1 << 24,
        WifiTransferError = 1 << 25,
        WiredOrUSBFoundDevice = 1 << 26,
        WirelessProtectedSetup = 1 << 27,
        WirelessTimeOut = 1 << 28,
        WpsManuallyGeneratedIP = 1 << 29
    }

    /// <summary>
    /// The set of connection facts that hold now.
    /// </summary>
    public interface IConnectionState
    {
        /// <summary>
        /// True when every given fact holds.
        /// </summary>
        bool CheckState(ConnectionStatusType state);

        void AddState(ConnectionStatusType state);

        void RemoveState(ConnectionStatusType state);

        /// <summary>
        /// Makes the given facts the only ones that hold.
        /// </summary>
        void SetState(ConnectionStatusType state);

        void ReplaceState(ConnectionStatusType oldState, ConnectionStatusType newState);
    }

    /// <summary>
    /// A thread-safe set of connection facts; the install manager's phases and the wizard's pages
    /// change it from their own threads.
    /// </summary>
    public class ConnectionState : IConnectionState
    {
        private readonly object m_lock = new object();
        private ConnectionStatusType m_state;

        public bool CheckState(ConnectionStatusType state)
        {
            lock (m_lock)
            {
                return (m_state & state) == state;
            }
        }

        public void AddState(ConnectionStatusType state)
        {
            lock (m_lock)
            {
                m_state |= state;
            }
        }

        public void RemoveState(ConnectionStatusType state)
        {
            lock (m_lock)
            {
                m_state &= ~state;
            }
        }

        public void SetState(ConnectionStatusType state)
        {
            lock (m_lock)
            {
                m_state = state;
            }
        }

        public void ReplaceState(ConnectionStatusType oldState, ConnectionStatusType newState)
        {
            lock (m_lock)
            {
                m_state = (m_state & ~oldState) | newState;
            }
        }
    }
}
