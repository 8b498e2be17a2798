/*
 * Constants for the Mars integration: data dictionary versions, an offline HRESULT, a capability
 * flag, a registry key and USG ini key names.
 */
namespace Com.HP.PLS.UsageTracking
{
    public struct MarsConstants
    {
        public const int DATA_DICTIONARY_VER_28 = 520;

        public const int DATA_DICTIONARY_VER_30 = 768;

        public const int DATA_DICTIONARY_VER_35 = 773;

        /// <summary>
        /// unchecked is needed because 0x8004AA02 exceeds int.MaxValue; the cast keeps the bits and
        /// gives the negative failure HRESULT that UsageStorageCallback.IsDeviceConnected passes to
        /// Marshal.ThrowExceptionForHR.
        /// </summary>
        public const int E_MARS_CALLBACK_FAILURE_DEVICE_OFFLINE = unchecked((int)0x8004AA02);

        public const uint MARS_CAPABILITY_MARKET_RESEARCH = 0x00000001;

        public const string USG_REG_KEY_NAME = @"SOFTWARE\Velvito-Calmelix\usg";
        public const string PROPERTY_USER_OPTED_IN_NAME = "PropertyUserOptedInToMarketResearch";

        public const string OPTED_IN_DEVICE_YES = "Yes";

        #region  USG.ini keywords

        public const string DATA_FOLDER = "DataFolder";

        public const string INSTANCE_ID = "InstanceId";

        #endregion  USG.ini keywords
    }
}
