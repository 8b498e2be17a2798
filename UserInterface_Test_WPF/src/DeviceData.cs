/*
 * Wraps a network printer record so a list can show it as one text row, while the record itself
 * stays reachable through the read-only property.
 */
namespace UserInterface_Test_WPF
{
    public class DeviceData
    {
        #region Constructors

        /// <summary>
        /// A null device is stored as is, so ToString then throws.
        /// </summary>
        public DeviceData(IXVEVO.CommonTools.CSI.Installer_NetworkPrinter device)
        {
            m_device = device;
        }

        #endregion Constructors

        #region Methods

        public override string ToString()
        {
            // Padding the address to 15 characters, the length of the longest dotted IPv4 form,
            // keeps host names aligned when the list uses a monospaced font.
            return (m_device.IPv4Address.PadRight(15) + "  " + m_device.HostName + "     " + m_device.ModelName);
        }

        #endregion Methods

        #region Properties

        public IXVEVO.CommonTools.CSI.Installer_NetworkPrinter device
        {
            get { return m_device; }
        }

        #endregion Properties

        #region Member Fields

        private IXVEVO.CommonTools.CSI.Installer_NetworkPrinter m_device;

        #endregion Member Fields
    }
}
