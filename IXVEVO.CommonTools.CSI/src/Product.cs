using System.Collections.Generic;

namespace IXVEVO.CommonTools.CSI
{
    /// <summary>
    /// A software component the user can choose to install.
    /// </summary>
    public class CustomerVisibleFeature
    {
        public string Name { get; set; }
        public bool IsCritical { get; set; }
        public bool IsInternetComponent { get; set; }
        public bool IsToolbar { get; set; }
        public bool IsVisibleOnReconfig { get; set; }
        public bool IsSelected { get; set; }

        /// <summary>
        /// An independent copy: changing it leaves this feature as it is.
        /// </summary>
        public CustomerVisibleFeature Clone()
        {
            return (CustomerVisibleFeature)MemberwiseClone();
        }
    }

    /// <summary>
    /// Web services opt-in models of a product, and the user's choice.
    /// </summary>
    public enum OptInModelType
    {
        None,
        NoOptIn,
        EWSOptIn,
        SWOptIn
    }

    public enum LaunchActionItemType
    {
        URL,
        File,
        File_OEM
    }

    /// <summary>
    /// Something the wizard can open for the user: a URL, a file, or a command (File_OEM).
    /// </summary>
    public class LaunchActionItem
    {
        public LaunchActionItemType ActionType { get; set; }
        public string Name { get; set; }
        public string URL { get; set; }
        public string FileName { get; set; }
        public string CommandPath { get; set; }
        public string Command { get; set; }
        public string CommandOptions { get; set; }
        public bool IsReachable { get; set; }
    }

    /// <summary>
    /// A page of the documentation and support navigation, with its items.
    /// </summary>
    public class NavigationPageItem
    {
        public string Name { get; set; }
        public List<LaunchActionItem> LaunchItems { get; set; }
    }

    /// <summary>
    /// Facts about the product being installed.
    /// </summary>
    public class ProductInformationData
    {
        public string Title { get; set; }
        public string ModelSeriesName { get; set; }
        public string FinishScreenCommentString { get; set; }
        public bool ShowEPrintText { get; set; }
        public bool ShowSkipPnPCheckbox { get; set; }
        public bool SupportsPostInstallManager { get; set; }
        public OptInModelType WebServicesOptInType { get; set; }
    }

    /// <summary>
    /// The items the installation offers along the way.
    /// </summary>
    public class InstallationInfoData
    {
        public LaunchActionItem FiViSpiInfoLaunchItem { get; set; }
        public LaunchActionItem InternetInfoLaunchItem { get; set; }
        public LaunchActionItem InstallReportUploaderItem { get; set; }
        public LaunchActionItem PrepareToInstallContentLaunchItem { get; set; }
    }
}
