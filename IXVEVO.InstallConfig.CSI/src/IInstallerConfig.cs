using System.Collections.Generic;

using IXVEVO.CommonTools.CSI;
using IXVEVO.InstallTools.CSI;

namespace IXVEVO.InstallConfig.CSI
{
    /// <summary>
    /// Interface for installer configuration
    /// </summary>
    public interface IInstallerConfig
    {
        /// <summary>
        /// Product information
        /// </summary>
        ProductInformationData ProductInfo { get; }

        /// <summary>
        /// Installation information
        /// </summary>
        InstallationInfoData InstallationInfo { get; }

        /// <summary>
        /// Gets the navigation page itmes
        /// </summary>
        List<NavigationPageItem> NavPageItems { get; }

        /// <summary>
        /// Gets the supported languages
        /// </summary>
        List<HPLocalizationLanguageType> SupportedLanguages { get; }

        /// <summary>
        /// Gets the system condition items
        /// </summary>
        List<SystemConditionItem> SystemConditionItems { get; }

        /// <summary>
        /// Gets the system check conditions
        /// </summary>
        SystemCheckConditionData SystemCheckConditions { get; }

        /// <summary>
        /// Gets the connection items
        /// </summary>
        List<ConnectionItem> ConnectionItems { get; }

        /// <summary>
        /// Gets the PDU Engine Items
        /// </summary>
        List<PDUEngineItem> PDUEngineItems { get; }

        /// <summary>
        /// Gets the PDU items
        /// </summary>
        List<PDUItem> PDUItems { get; }
        /// <summary>
        /// Gets the communication object information
        /// </summary>

        CommunicationObjectData CommunicationObjectInfo { get; }

        /// <summary>
        /// Updates the localized strings
        /// </summary>
        void UpdateLocStrings();

        /// <summary>
        /// Gets the validation error message
        /// </summary>
        string ValidationErrorMessage { get;}

        /// <summary>
        /// Gets the IsScanInstance flag
        /// </summary>
        bool IsScanInstance { get; }

    }
}
