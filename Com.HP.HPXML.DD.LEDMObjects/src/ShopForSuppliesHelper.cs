using Com.HP.HPXML.DD.LEDMObjects.ShopForSupplies;

namespace Com.HP.HPXML.DD.LEDMObjects
{
    /// <summary>
    /// An optional helper class
    /// </summary>
    public class ShopForSuppliesHelper : LedmHelper
    {
        private ShopForSuppliesRequest _shopForSuppliesRequestObj;

        /// <summary>
        /// A constructor
        /// </summary>
        public ShopForSuppliesHelper(ShopForSuppliesRequest shopForSuppliesRequestObj)
        {
            _shopForSuppliesRequestObj = shopForSuppliesRequestObj;
        }

        /// <summary>
        /// This is a helper simply to set the referrer the way that we recommended
        /// </summary>
        public string Referrer
        {
            set
            {
                // A new Referrer replaces any existing one, so setting this property discards
                // earlier type and value settings.
                _shopForSuppliesRequestObj.Referrer = new Referrer();
                _shopForSuppliesRequestObj.Referrer.type = "xreferrerpath";
                _shopForSuppliesRequestObj.Referrer.Value = value;
            }
        }

        public GloballyUniqueDeviceModelID globallyUniqueDeviceModelID
        {
            get
            {
                // Only the first device is read; an empty array yields null, while a null Devices
                // array throws before the length check.
                if (_shopForSuppliesRequestObj.Devices.Length > 0)
                {
                    return _shopForSuppliesRequestObj.Devices[0].GloballyUniqueDeviceModelID;
                }
                return null;
            }
        }
    }
}
