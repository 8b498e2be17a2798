using System;
using System.Text;
using System.ComponentModel;
using System.Reflection;
using System.Resources;
using System.Globalization;

namespace RALNELIA
{
    /// <summary>
    /// Localizable attribute allows using standard DescriptionAttribute 
    /// to show localized text loaded by specified resource manager.
    /// </summary>
    [AttributeUsage(
        AttributeTargets.All, 
        Inherited = false, 
        AllowMultiple = true)]
    public sealed class LocalizableDescriptionAttribute : DescriptionAttribute
    {
        #region Fields and Constructors
        /// <summary>
        /// Resources type which contains resources manager.
        /// </summary>
        private readonly Type _resourcesType;
        /// <summary>
        /// Indicates that initialization is done.
        /// </summary>
        private Boolean _isLocalized;
        /// <summary>
        /// Initializes a new instance of the 
        /// LocalizableDescriptionAttribute class.
        /// </summary>
        /// <param name="description">
        /// The localization key.
        /// </param>
        /// <param name="resourcesType">
        /// The resources type which contains resources manager.
        /// </param>
        public LocalizableDescriptionAttribute(
            string description, Type resourcesType) : base(description)
        {
            // The type must expose static ResourceManager and Culture properties, as generated
            // resource classes do. Nothing is checked until Description is first read.
            this._resourcesType = resourcesType;
        }
        #endregion

        #region Public Accessors
        /// <summary>
        /// Description key from a resource.
        /// </summary>
        public override string Description
        {
            get
            {
                // DescriptionValue holds the key until the first read replaces it with the
                // localized text; later reads return that text without another lookup.
                if (!this._isLocalized)
                {
                    ResourceManager resources = _resourcesType.InvokeMember(
                        "ResourceManager",
                        BindingFlags.Static | 
                            BindingFlags.Public |
                            BindingFlags.NonPublic | 
                            BindingFlags.GetProperty,
                        null, null, new object[0]) as ResourceManager;
                    CultureInfo culture = _resourcesType.InvokeMember(
                        "Culture", 
                        BindingFlags.Static | 
                            BindingFlags.Public | 
                            BindingFlags.NonPublic | 
                            BindingFlags.GetProperty,
                        null, null, new object[0] ) as CultureInfo;

                    // Set only after both lookups succeed, so if InvokeMember throws, the next
                    // read tries again. A null ResourceManager leaves the key as the description
                    // for good.
                    this._isLocalized = true;
                    if (resources != null)
                    {
                        // A null culture means the current UI culture is used; a key absent from
                        // the resources gives null.
                        this.DescriptionValue = resources.GetString(
                            this.DescriptionValue, culture);
                    }
                }

                return this.DescriptionValue;
            }
        }
        #endregion
    }
}
