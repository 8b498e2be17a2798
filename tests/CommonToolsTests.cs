using IXVEVO.CommonTools.CSI;
using Xunit;

namespace FrontEnd.Tests
{
    public class ConnectionStateTests
    {
        [Fact]
        public void FactsAreAddedRemovedReplacedAndCheckedTogether()
        {
            ConnectionState state = new ConnectionState();
            state.AddState(ConnectionStatusType.UsbPresent);
            state.AddState(ConnectionStatusType.NetworkError | ConnectionStatusType.WirelessTimeOut);
            Assert.True(state.CheckState(ConnectionStatusType.UsbPresent | ConnectionStatusType.NetworkError));
            Assert.False(state.CheckState(ConnectionStatusType.UsbPresent | ConnectionStatusType.Converged));

            state.RemoveState(ConnectionStatusType.NetworkError | ConnectionStatusType.WirelessTimeOut);
            Assert.False(state.CheckState(ConnectionStatusType.NetworkError));
            Assert.False(state.CheckState(ConnectionStatusType.WirelessTimeOut));
            Assert.True(state.CheckState(ConnectionStatusType.UsbPresent));

            state.ReplaceState(ConnectionStatusType.UsbPresent, ConnectionStatusType.ConfiguredDeviceSelected);
            Assert.False(state.CheckState(ConnectionStatusType.UsbPresent));
            Assert.True(state.CheckState(ConnectionStatusType.ConfiguredDeviceSelected));

            state.SetState(ConnectionStatusType.Network);
            Assert.True(state.CheckState(ConnectionStatusType.Network));
            Assert.False(state.CheckState(ConnectionStatusType.ConfiguredDeviceSelected));
        }
    }
}
