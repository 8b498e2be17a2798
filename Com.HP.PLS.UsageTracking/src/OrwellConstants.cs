/*
 * Shared constants for usage tracking: device definition keys, data element and page names,
 * registry key and value names, product line codes and the main loop's sleep interval.
 */
namespace Com.HP.PLS.UsageTracking
{
    public struct OrwellConstants
    {


        // Device definition items
        public const string DEV_DEFN_USAGETRACKINGFILE = "usageTrackingFile";
        public const string DEV_DEFN_PRODUCTPATH = "ProductPath";
        public const string DEV_DEFN_DEVICE_FAMILY = "deviceFamily";
        public const string DEV_DEFN_MARS_VERSION = "usageTrackingMarsVersion";
        public const string DEV_DEFN_DIVISION_CODE = "usageTrackingDivisionCode";
        public const string DEV_DEFN_INSTALLER_REG_FOLDER = "InstallerRegistryProductFolder";

        public const string PRODUCT_SN_ELEMENT = "ProdSerNum";

        public const string PRINTER_NUM_ELEMENT = "PrinterNumber";

        public const string FW_DATECODE_ELEMENT = "FirmwareDatecode";

        public const string PRINTER_NAME_ELEMENT = "PrinterName";

        public const string PERSISTED_SERIAL_NUMBERS_KEY = "Com.HP.PLS.UsageTracking.PERSISTED_SERIAL_NUMBERS";


        public const string CONFIG_PAGE_NAME = "ConfigurationPage";
        public const string PRODUCT_INFORMATION_PAGE_NAME = "ProductInformationPage";

        public const string EXTERNAL_NAME = "HP UT LEDM";

        public const string HPPUSG = "hppusg";
        public const string IS_FIRST_RUN = "IsFirstRun";

        public const string ANY_STRINGS_DATA = "AnyStringsData";

        public const int IGNORE_EID = -1;

        /// <summary>
        /// DIVISION_CODE_PL8A and PRODUCT_LINE_8A hold the same string, so a comparison against
        /// either matches the same input.
        /// </summary>
        public const string DIVISION_CODE_PL8A = "PL8A";

        public const string PRODUCT_LINE_LY = "PLLY";
        public const string PRODUCT_LINE_MA = "PLMA";
        public const string PRODUCT_LINE_8A = "PL8A";

        /// <summary>
        /// Escaped backslashes here and the verbatim string in MarsConstants both produce single
        /// backslashes in the registry path.
        /// </summary>
        public const string HPPUSG_REG_KEY_NAME = "SOFTWARE\\Velvito-Calmelix\\hppusg";

        public const string HPP_REG_KEY_NAME = "SOFTWARE\\Velvito-Calmelix\\hpp";

        public const string PORT_VALUE_NAME = "PORT";
        public const string PRINTER_NAME_VALUE_NAME = "PrinterName";

        /// <summary>
        /// Relative path of the Windows Run key, which starts programs at logon; the hive it is
        /// opened under is chosen by the code that uses it.
        /// </summary>
        public const string WINDOWS_RUN_KEY = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run";
        public const string HP_USAGE_VALUE_NAME = "HPUsageTrackingLEDM";

        public const string STOP_RUNNING_VALUE_NAME = "StopRunning";


        /// <summary>
        /// Evaluates to 1,800,000, which read as milliseconds is thirty minutes.
        /// </summary>
        public const int MAIN_SLEEP_TIME = 30 * 60 * 1000;
    }
}
