namespace Com.HP.App.Device
{
    /// <summary>
    /// What a device reports when it answers.
    /// </summary>
    public enum DeviceState
    {
        Ready
    }

    /// <summary>
    /// A printer that raw data can be sent to.
    /// </summary>
    public interface IHPDevice
    {
        /// <summary>
        /// Sends data to the device's raw port.
        /// </summary>
        void SendRawDataToDevice(byte[] data, int port);

        /// <summary>
        /// The device's state; throws while the device cannot be reached.
        /// </summary>
        DeviceState DeviceState { get; }
    }
}
