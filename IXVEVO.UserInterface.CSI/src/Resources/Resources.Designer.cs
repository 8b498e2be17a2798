namespace IXVEVO.UserInterface.CSI.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters")]
    public class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("IXVEVO.UserInterface.CSI.Resources.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        public static string strAcceptHPWSTermsOfUse {
            get {
                return ResourceManager.GetString("strAcceptHPWSTermsOfUse", resourceCulture);
            }
        }
        public static string strAgreeToInstallAcceptEULA {
            get {
                return ResourceManager.GetString("strAgreeToInstallAcceptEULA", resourceCulture);
            }
        }
        public static string strAgreeToInstallEULALink {
            get {
                return ResourceManager.GetString("strAgreeToInstallEULALink", resourceCulture);
            }
        }
        public static string strAgreeToInstallFirewallLink {
            get {
                return ResourceManager.GetString("strAgreeToInstallFirewallLink", resourceCulture);
            }
        }
        public static string strAgreeToInstallInternetConnectionUsage {
            get {
                return ResourceManager.GetString("strAgreeToInstallInternetConnectionUsage", resourceCulture);
            }
        }
        public static string strAgreeToInstallInternetUsageLink {
            get {
                return ResourceManager.GetString("strAgreeToInstallInternetUsageLink", resourceCulture);
            }
        }
        public static string strAgreeToInstallPrivacyLink {
            get {
                return ResourceManager.GetString("strAgreeToInstallPrivacyLink", resourceCulture);
            }
        }
        public static string strAgreeToInstallPrivacyLinkText {
            get {
                return ResourceManager.GetString("strAgreeToInstallPrivacyLinkText", resourceCulture);
            }
        }
        public static string strAgreeToInstallPrivacyText {
            get {
                return ResourceManager.GetString("strAgreeToInstallPrivacyText", resourceCulture);
            }
        }
        public static string strAgreeToInstallPrivacyTextWebReg {
            get {
                return ResourceManager.GetString("strAgreeToInstallPrivacyTextWebReg", resourceCulture);
            }
        }
        public static string strAgreeToInstallSecuritySettingsLink {
            get {
                return ResourceManager.GetString("strAgreeToInstallSecuritySettingsLink", resourceCulture);
            }
        }
        public static string strAgreeToInstallSelectAll {
            get {
                return ResourceManager.GetString("strAgreeToInstallSelectAll", resourceCulture);
            }
        }
        public static string strAgreeToInstallText1 {
            get {
                return ResourceManager.GetString("strAgreeToInstallText1", resourceCulture);
            }
        }
        public static string strAgreeToInstallText1_old {
            get {
                return ResourceManager.GetString("strAgreeToInstallText1_old", resourceCulture);
            }
        }
        public static string strAgreeToInstallText2 {
            get {
                return ResourceManager.GetString("strAgreeToInstallText2", resourceCulture);
            }
        }
        public static string strAgreeToInstallTitle {
            get {
                return ResourceManager.GetString("strAgreeToInstallTitle", resourceCulture);
            }
        }
        public static string strAgreeToInstallWSOptInLink {
            get {
                return ResourceManager.GetString("strAgreeToInstallWSOptInLink", resourceCulture);
            }
        }
        public static string strAgreeToInstallWSOptInLink2 {
            get {
                return ResourceManager.GetString("strAgreeToInstallWSOptInLink2", resourceCulture);
            }
        }
        public static string strAllowUsageInformation {
            get {
                return ResourceManager.GetString("strAllowUsageInformation", resourceCulture);
            }
        }
        public static string strCancelConfirm {
            get {
                return ResourceManager.GetString("strCancelConfirm", resourceCulture);
            }
        }
        public static string strCancelConfirmAlt {
            get {
                return ResourceManager.GetString("strCancelConfirmAlt", resourceCulture);
            }
        }
        public static string strCancelUninstallConfirm {
            get {
                return ResourceManager.GetString("strCancelUninstallConfirm", resourceCulture);
            }
        }
        public static string strChangeUserDiscoverySettings {
            get {
                return ResourceManager.GetString("strChangeUserDiscoverySettings", resourceCulture);
            }
        }
        public static string strConnectionTypeHardwareAddress {
            get {
                return ResourceManager.GetString("strConnectionTypeHardwareAddress", resourceCulture);
            }
        }
        public static string strConnectionTypeHostname {
            get {
                return ResourceManager.GetString("strConnectionTypeHostname", resourceCulture);
            }
        }
        public static string strConnectionTypeInvalidHardwareAddress {
            get {
                return ResourceManager.GetString("strConnectionTypeInvalidHardwareAddress", resourceCulture);
            }
        }
        public static string strConnectionTypeInvalidHostname {
            get {
                return ResourceManager.GetString("strConnectionTypeInvalidHostname", resourceCulture);
            }
        }
        public static string strConnectionTypeInvalidIPAddress {
            get {
                return ResourceManager.GetString("strConnectionTypeInvalidIPAddress", resourceCulture);
            }
        }
        public static string strConnectionTypeIPAddress {
            get {
                return ResourceManager.GetString("strConnectionTypeIPAddress", resourceCulture);
            }
        }
        public static string strConnectionTypeNoNetworkDetected {
            get {
                return ResourceManager.GetString("strConnectionTypeNoNetworkDetected", resourceCulture);
            }
        }
        public static string strConnectionTypeQuickHelpHardwareAddress {
            get {
                return ResourceManager.GetString("strConnectionTypeQuickHelpHardwareAddress", resourceCulture);
            }
        }
        public static string strConnectionTypeQuickHelpHostname {
            get {
                return ResourceManager.GetString("strConnectionTypeQuickHelpHostname", resourceCulture);
            }
        }
        public static string strConnectionTypeQuickHelpIPAddress {
            get {
                return ResourceManager.GetString("strConnectionTypeQuickHelpIPAddress", resourceCulture);
            }
        }
        public static string strConnectionTypeQuickHelpUSB {
            get {
                return ResourceManager.GetString("strConnectionTypeQuickHelpUSB", resourceCulture);
            }
        }
        public static string strConnectionTypeQuickHelpWired {
            get {
                return ResourceManager.GetString("strConnectionTypeQuickHelpWired", resourceCulture);
            }
        }
        public static string strConnectionTypeQuickHelpWireless {
            get {
                return ResourceManager.GetString("strConnectionTypeQuickHelpWireless", resourceCulture);
            }
        }
        public static string strConnectionTypeText1 {
            get {
                return ResourceManager.GetString("strConnectionTypeText1", resourceCulture);
            }
        }
        public static string strConnectionTypeTitle {
            get {
                return ResourceManager.GetString("strConnectionTypeTitle", resourceCulture);
            }
        }
        public static string strConnectionTypeToolTipUSB {
            get {
                return ResourceManager.GetString("strConnectionTypeToolTipUSB", resourceCulture);
            }
        }
        public static string strConnectionTypeTooltipWired {
            get {
                return ResourceManager.GetString("strConnectionTypeTooltipWired", resourceCulture);
            }
        }
        public static string strConnectionTypeTooltipWireless {
            get {
                return ResourceManager.GetString("strConnectionTypeTooltipWireless", resourceCulture);
            }
        }
        public static string strConnectionTypeUSB {
            get {
                return ResourceManager.GetString("strConnectionTypeUSB", resourceCulture);
            }
        }
        public static string strConnectionTypeWired {
            get {
                return ResourceManager.GetString("strConnectionTypeWired", resourceCulture);
            }
        }
        public static string strConnectionTypeWiredDiscovery {
            get {
                return ResourceManager.GetString("strConnectionTypeWiredDiscovery", resourceCulture);
            }
        }
        public static string strConnectionTypeWiredTooltipDiscovery {
            get {
                return ResourceManager.GetString("strConnectionTypeWiredTooltipDiscovery", resourceCulture);
            }
        }
        public static string strConnectionTypeWireless {
            get {
                return ResourceManager.GetString("strConnectionTypeWireless", resourceCulture);
            }
        }
        public static string strConnectionTypeWirelessAllow {
            get {
                return ResourceManager.GetString("strConnectionTypeWirelessAllow", resourceCulture);
            }
        }
        public static string strConnectionTypeWirelessAllow2 {
            get {
                return ResourceManager.GetString("strConnectionTypeWirelessAllow2", resourceCulture);
            }
        }
        public static string strConnectionTypeWirelessAllowInfo {
            get {
                return ResourceManager.GetString("strConnectionTypeWirelessAllowInfo", resourceCulture);
            }
        }
        public static string strConnectionTypeWirelessAllowInfo2 {
            get {
                return ResourceManager.GetString("strConnectionTypeWirelessAllowInfo2", resourceCulture);
            }
        }
        public static string strConnectionTypeWirelessAllowNo {
            get {
                return ResourceManager.GetString("strConnectionTypeWirelessAllowNo", resourceCulture);
            }
        }
        public static string strConnectionTypeWirelessAllowNo2 {
            get {
                return ResourceManager.GetString("strConnectionTypeWirelessAllowNo2", resourceCulture);
            }
        }
        public static string strConnectionTypeWirelessAllowYes {
            get {
                return ResourceManager.GetString("strConnectionTypeWirelessAllowYes", resourceCulture);
            }
        }
        public static string strConnectionTypeWirelessAllowYes2 {
            get {
                return ResourceManager.GetString("strConnectionTypeWirelessAllowYes2", resourceCulture);
            }
        }
        public static string strConnectionTypeWirelessTooltipAllow {
            get {
                return ResourceManager.GetString("strConnectionTypeWirelessTooltipAllow", resourceCulture);
            }
        }
        public static string strConnectionTypeWirelessTooltipAllowInfo {
            get {
                return ResourceManager.GetString("strConnectionTypeWirelessTooltipAllowInfo", resourceCulture);
            }
        }
        public static string strConnectionTypeWirelessToolTipAllowNo {
            get {
                return ResourceManager.GetString("strConnectionTypeWirelessToolTipAllowNo", resourceCulture);
            }
        }
        public static string strConnectionTypeWirelessTooltipAllowYes {
            get {
                return ResourceManager.GetString("strConnectionTypeWirelessTooltipAllowYes", resourceCulture);
            }
        }
        public static string strCustomizeSoftwareSelection {
            get {
                return ResourceManager.GetString("strCustomizeSoftwareSelection", resourceCulture);
            }
        }
        public static string strDeviceNotWirelessError {
            get {
                return ResourceManager.GetString("strDeviceNotWirelessError", resourceCulture);
            }
        }
        public static string strDirectConnectSkipUSBConnect {
            get {
                return ResourceManager.GetString("strDirectConnectSkipUSBConnect", resourceCulture);
            }
        }
        public static string strDirectConnectText1a {
            get {
                return ResourceManager.GetString("strDirectConnectText1a", resourceCulture);
            }
        }
        public static string strDirectConnectText1b {
            get {
                return ResourceManager.GetString("strDirectConnectText1b", resourceCulture);
            }
        }
        public static string strDirectConnectText1c {
            get {
                return ResourceManager.GetString("strDirectConnectText1c", resourceCulture);
            }
        }
        public static string strDirectConnectText2a {
            get {
                return ResourceManager.GetString("strDirectConnectText2a", resourceCulture);
            }
        }
        public static string strDirectConnectText2b {
            get {
                return ResourceManager.GetString("strDirectConnectText2b", resourceCulture);
            }
        }
        public static string strDirectConnectText3a {
            get {
                return ResourceManager.GetString("strDirectConnectText3a", resourceCulture);
            }
        }
        public static string strDirectConnectText3b {
            get {
                return ResourceManager.GetString("strDirectConnectText3b", resourceCulture);
            }
        }
        public static string strDirectConnectUSBSOWText {
            get {
                return ResourceManager.GetString("strDirectConnectUSBSOWText", resourceCulture);
            }
        }
        public static string strDisconnectEthernetText1 {
            get {
                return ResourceManager.GetString("strDisconnectEthernetText1", resourceCulture);
            }
        }
        public static string strDisconnectEthernetText2 {
            get {
                return ResourceManager.GetString("strDisconnectEthernetText2", resourceCulture);
            }
        }
        public static string strDisconnectUSBAlreadyDisconnected {
            get {
                return ResourceManager.GetString("strDisconnectUSBAlreadyDisconnected", resourceCulture);
            }
        }
        public static string strDisconnectUSBPleaseWait {
            get {
                return ResourceManager.GetString("strDisconnectUSBPleaseWait", resourceCulture);
            }
        }
        public static string strDisconnectUSBText {
            get {
                return ResourceManager.GetString("strDisconnectUSBText", resourceCulture);
            }
        }
        public static string strDisconnectUSBText2 {
            get {
                return ResourceManager.GetString("strDisconnectUSBText2", resourceCulture);
            }
        }
        public static string strDisconnectUSBTitle {
            get {
                return ResourceManager.GetString("strDisconnectUSBTitle", resourceCulture);
            }
        }
        public static string strDisconnectUSBTitle2 {
            get {
                return ResourceManager.GetString("strDisconnectUSBTitle2", resourceCulture);
            }
        }
        public static string strDiscoveryProgressStopSearching {
            get {
                return ResourceManager.GetString("strDiscoveryProgressStopSearching", resourceCulture);
            }
        }
        public static string strDiscoveryProgressText1 {
            get {
                return ResourceManager.GetString("strDiscoveryProgressText1", resourceCulture);
            }
        }
        public static string strEnableHPWebServices {
            get {
                return ResourceManager.GetString("strEnableHPWebServices", resourceCulture);
            }
        }
        public static string strEnableWSOnMyPrinter {
            get {
                return ResourceManager.GetString("strEnableWSOnMyPrinter", resourceCulture);
            }
        }
        public static string strEnableWSOnMyPrinterDesc {
            get {
                return ResourceManager.GetString("strEnableWSOnMyPrinterDesc", resourceCulture);
            }
        }
        public static string strEnableWSPerUseTermsQ {
            get {
                return ResourceManager.GetString("strEnableWSPerUseTermsQ", resourceCulture);
            }
        }
        public static string strEncTypeNone {
            get {
                return ResourceManager.GetString("strEncTypeNone", resourceCulture);
            }
        }
        public static string strEncTypeUnknown {
            get {
                return ResourceManager.GetString("strEncTypeUnknown", resourceCulture);
            }
        }
        public static string strEncTypeWEP {
            get {
                return ResourceManager.GetString("strEncTypeWEP", resourceCulture);
            }
        }
        public static string strEncTypeWPA2 {
            get {
                return ResourceManager.GetString("strEncTypeWPA2", resourceCulture);
            }
        }
        public static string strEncTypeWPA2Enterprise {
            get {
                return ResourceManager.GetString("strEncTypeWPA2Enterprise", resourceCulture);
            }
        }
        public static string strEncTypeWPA2PSK {
            get {
                return ResourceManager.GetString("strEncTypeWPA2PSK", resourceCulture);
            }
        }
        public static string strEncTypeWPAEnterprise {
            get {
                return ResourceManager.GetString("strEncTypeWPAEnterprise", resourceCulture);
            }
        }
        public static string strEncTypeWPAPSK {
            get {
                return ResourceManager.GetString("strEncTypeWPAPSK", resourceCulture);
            }
        }
        public static string strePrintCapable {
            get {
                return ResourceManager.GetString("strePrintCapable", resourceCulture);
            }
        }
        public static string strePrintNotAvailable {
            get {
                return ResourceManager.GetString("strePrintNotAvailable", resourceCulture);
            }
        }
        public static string strePrintTooltip {
            get {
                return ResourceManager.GetString("strePrintTooltip", resourceCulture);
            }
        }
        public static string strErrorSystemChecksError {
            get {
                return ResourceManager.GetString("strErrorSystemChecksError", resourceCulture);
            }
        }
        public static string strErrorSystemChecksWarning {
            get {
                return ResourceManager.GetString("strErrorSystemChecksWarning", resourceCulture);
            }
        }
        public static string strEULADescription {
            get {
                return ResourceManager.GetString("strEULADescription", resourceCulture);
            }
        }
        public static string strExitText1 {
            get {
                return ResourceManager.GetString("strExitText1", resourceCulture);
            }
        }
        public static string strExitText2 {
            get {
                return ResourceManager.GetString("strExitText2", resourceCulture);
            }
        }
        public static string strExitText3 {
            get {
                return ResourceManager.GetString("strExitText3", resourceCulture);
            }
        }
        public static string strHiddenSSID {
            get {
                return ResourceManager.GetString("strHiddenSSID", resourceCulture);
            }
        }
        public static string strHPApps {
            get {
                return ResourceManager.GetString("strHPApps", resourceCulture);
            }
        }
        public static string strHPAppsTagLine {
            get {
                return ResourceManager.GetString("strHPAppsTagLine", resourceCulture);
            }
        }
        public static string strHPePrint {
            get {
                return ResourceManager.GetString("strHPePrint", resourceCulture);
            }
        }
        public static string strHPePrintTagLine {
            get {
                return ResourceManager.GetString("strHPePrintTagLine", resourceCulture);
            }
        }
        public static string strHPWebServicesDesc {
            get {
                return ResourceManager.GetString("strHPWebServicesDesc", resourceCulture);
            }
        }
        public static string strInstallationReportDescription {
            get {
                return ResourceManager.GetString("strInstallationReportDescription", resourceCulture);
            }
        }
        public static string strInstallCompleteProdConfig {
            get {
                return ResourceManager.GetString("strInstallCompleteProdConfig", resourceCulture);
            }
        }
        public static string strInstallCompleteProdConfigDesc {
            get {
                return ResourceManager.GetString("strInstallCompleteProdConfigDesc", resourceCulture);
            }
        }
        public static string strInstallCompleteText1 {
            get {
                return ResourceManager.GetString("strInstallCompleteText1", resourceCulture);
            }
        }
        public static string strInstallCompleteText2 {
            get {
                return ResourceManager.GetString("strInstallCompleteText2", resourceCulture);
            }
        }
        public static string strInstallCompleteTitle1 {
            get {
                return ResourceManager.GetString("strInstallCompleteTitle1", resourceCulture);
            }
        }
        public static string strInstallCompleteTitle2 {
            get {
                return ResourceManager.GetString("strInstallCompleteTitle2", resourceCulture);
            }
        }
        public static string strInstallOptionsMinimum {
            get {
                return ResourceManager.GetString("strInstallOptionsMinimum", resourceCulture);
            }
        }
        public static string strInstallOptionsRdGrpTitle {
            get {
                return ResourceManager.GetString("strInstallOptionsRdGrpTitle", resourceCulture);
            }
        }
        public static string strInstallOptionsRecommended {
            get {
                return ResourceManager.GetString("strInstallOptionsRecommended", resourceCulture);
            }
        }
        public static string strInstallOptionsText1 {
            get {
                return ResourceManager.GetString("strInstallOptionsText1", resourceCulture);
            }
        }
        public static string strInstallOptionsTitle {
            get {
                return ResourceManager.GetString("strInstallOptionsTitle", resourceCulture);
            }
        }
        public static string strIntenretConnectionSettingsDesc {
            get {
                return ResourceManager.GetString("strIntenretConnectionSettingsDesc", resourceCulture);
            }
        }
        public static string strInternetConnectionNotice {
            get {
                return ResourceManager.GetString("strInternetConnectionNotice", resourceCulture);
            }
        }
        public static string strMainAdminDocumentation {
            get {
                return ResourceManager.GetString("strMainAdminDocumentation", resourceCulture);
            }
        }
        public static string strMainAdminSoftware {
            get {
                return ResourceManager.GetString("strMainAdminSoftware", resourceCulture);
            }
        }
        public static string strMainBack {
            get {
                return ResourceManager.GetString("strMainBack", resourceCulture);
            }
        }
        public static string strMainCancel {
            get {
                return ResourceManager.GetString("strMainCancel", resourceCulture);
            }
        }
        public static string strMainConfigureProduct {
            get {
                return ResourceManager.GetString("strMainConfigureProduct", resourceCulture);
            }
        }
        public static string strMainContinue {
            get {
                return ResourceManager.GetString("strMainContinue", resourceCulture);
            }
        }
        public static string strMainDisconnectUSB {
            get {
                return ResourceManager.GetString("strMainDisconnectUSB", resourceCulture);
            }
        }
        public static string strMainDocsandSupport {
            get {
                return ResourceManager.GetString("strMainDocsandSupport", resourceCulture);
            }
        }
        public static string strMainExit {
            get {
                return ResourceManager.GetString("strMainExit", resourceCulture);
            }
        }
        public static string strMainFinish {
            get {
                return ResourceManager.GetString("strMainFinish", resourceCulture);
            }
        }
        public static string strMainGetSpecializedDrivers {
            get {
                return ResourceManager.GetString("strMainGetSpecializedDrivers", resourceCulture);
            }
        }
        public static string strMainHelp {
            get {
                return ResourceManager.GetString("strMainHelp", resourceCulture);
            }
        }
        public static string strMainInstall {
            get {
                return ResourceManager.GetString("strMainInstall", resourceCulture);
            }
        }
        public static string strMainMoreOptions {
            get {
                return ResourceManager.GetString("strMainMoreOptions", resourceCulture);
            }
        }
        public static string strMainMoreOptions2 {
            get {
                return ResourceManager.GetString("strMainMoreOptions2", resourceCulture);
            }
        }
        public static string strMainNext {
            get {
                return ResourceManager.GetString("strMainNext", resourceCulture);
            }
        }
        public static string strMainNo {
            get {
                return ResourceManager.GetString("strMainNo", resourceCulture);
            }
        }
        public static string strMainOk {
            get {
                return ResourceManager.GetString("strMainOk", resourceCulture);
            }
        }
        public static string strMainSoftwareInstall {
            get {
                return ResourceManager.GetString("strMainSoftwareInstall", resourceCulture);
            }
        }
        public static string strMainUserDocumentation {
            get {
                return ResourceManager.GetString("strMainUserDocumentation", resourceCulture);
            }
        }
        public static string strMainWebSupport {
            get {
                return ResourceManager.GetString("strMainWebSupport", resourceCulture);
            }
        }
        public static string strMainYes {
            get {
                return ResourceManager.GetString("strMainYes", resourceCulture);
            }
        }
        public static string strMicrosoftPrivacyText {
            get {
                return ResourceManager.GetString("strMicrosoftPrivacyText", resourceCulture);
            }
        }
        public static string strMoreOptionsText {
            get {
                return ResourceManager.GetString("strMoreOptionsText", resourceCulture);
            }
        }
        public static string strMoreOptionsText2 {
            get {
                return ResourceManager.GetString("strMoreOptionsText2", resourceCulture);
            }
        }
        public static string strMoreOptionsText3 {
            get {
                return ResourceManager.GetString("strMoreOptionsText3", resourceCulture);
            }
        }
        public static string strMoreOptionsText4 {
            get {
                return ResourceManager.GetString("strMoreOptionsText4", resourceCulture);
            }
        }
        public static string strMoreOptionsTitle {
            get {
                return ResourceManager.GetString("strMoreOptionsTitle", resourceCulture);
            }
        }
        public static string strMyDeviceNotFound {
            get {
                return ResourceManager.GetString("strMyDeviceNotFound", resourceCulture);
            }
        }
        public static string strNetworkPrintersFoundHardware {
            get {
                return ResourceManager.GetString("strNetworkPrintersFoundHardware", resourceCulture);
            }
        }
        public static string strNetworkPrintersFoundHostname {
            get {
                return ResourceManager.GetString("strNetworkPrintersFoundHostname", resourceCulture);
            }
        }
        public static string strNetworkPrintersFoundIP {
            get {
                return ResourceManager.GetString("strNetworkPrintersFoundIP", resourceCulture);
            }
        }
        public static string strNetworkPrintersFoundModel {
            get {
                return ResourceManager.GetString("strNetworkPrintersFoundModel", resourceCulture);
            }
        }
        public static string strNetworkPrintersFoundSearchAgain {
            get {
                return ResourceManager.GetString("strNetworkPrintersFoundSearchAgain", resourceCulture);
            }
        }
        public static string strNetworkPrintersFoundText1 {
            get {
                return ResourceManager.GetString("strNetworkPrintersFoundText1", resourceCulture);
            }
        }
        public static string strNetworkPrintersFoundText2 {
            get {
                return ResourceManager.GetString("strNetworkPrintersFoundText2", resourceCulture);
            }
        }
        public static string strNetworkPrintersFoundText3 {
            get {
                return ResourceManager.GetString("strNetworkPrintersFoundText3", resourceCulture);
            }
        }
        public static string strNetworkPrintersFoundText3b {
            get {
                return ResourceManager.GetString("strNetworkPrintersFoundText3b", resourceCulture);
            }
        }
        public static string strNetworkPrintersFoundText4 {
            get {
                return ResourceManager.GetString("strNetworkPrintersFoundText4", resourceCulture);
            }
        }
        public static string strNetworkPrintersFoundTitle {
            get {
                return ResourceManager.GetString("strNetworkPrintersFoundTitle", resourceCulture);
            }
        }
        public static string strNetworkPrintersNotFoundText1 {
            get {
                return ResourceManager.GetString("strNetworkPrintersNotFoundText1", resourceCulture);
            }
        }
        public static string strNetworkPrintersNotFoundText2 {
            get {
                return ResourceManager.GetString("strNetworkPrintersNotFoundText2", resourceCulture);
            }
        }
        public static string strNetworkPrintersNotFoundText3 {
            get {
                return ResourceManager.GetString("strNetworkPrintersNotFoundText3", resourceCulture);
            }
        }
        public static string strNetworkPrintersNotFoundText4 {
            get {
                return ResourceManager.GetString("strNetworkPrintersNotFoundText4", resourceCulture);
            }
        }
        public static string strNetworkPrintersNotFoundText5 {
            get {
                return ResourceManager.GetString("strNetworkPrintersNotFoundText5", resourceCulture);
            }
        }
        public static string strNetworkPrintersNotFoundText6 {
            get {
                return ResourceManager.GetString("strNetworkPrintersNotFoundText6", resourceCulture);
            }
        }
        public static string strNetworkPrintersNotFoundTitle {
            get {
                return ResourceManager.GetString("strNetworkPrintersNotFoundTitle", resourceCulture);
            }
        }
        public static string strNoDontEnableWS {
            get {
                return ResourceManager.GetString("strNoDontEnableWS", resourceCulture);
            }
        }
        public static string strOnline {
            get {
                return ResourceManager.GetString("strOnline", resourceCulture);
            }
        }
        public static string strPleaseWait {
            get {
                return ResourceManager.GetString("strPleaseWait", resourceCulture);
            }
        }
        public static string strPleaseWaitBrief {
            get {
                return ResourceManager.GetString("strPleaseWaitBrief", resourceCulture);
            }
        }
        public static string strPleaseWaitComplete {
            get {
                return ResourceManager.GetString("strPleaseWaitComplete", resourceCulture);
            }
        }
        public static string strPleaseWaitConfig {
            get {
                return ResourceManager.GetString("strPleaseWaitConfig", resourceCulture);
            }
        }
        public static string strPrepareToInstallWait {
            get {
                return ResourceManager.GetString("strPrepareToInstallWait", resourceCulture);
            }
        }
        public static string strPrivacyNotice1 {
            get {
                return ResourceManager.GetString("strPrivacyNotice1", resourceCulture);
            }
        }
        public static string strPrivacyOnline {
            get {
                return ResourceManager.GetString("strPrivacyOnline", resourceCulture);
            }
        }
        public static string strRebootText1 {
            get {
                return ResourceManager.GetString("strRebootText1", resourceCulture);
            }
        }
        public static string strReconnectUSBText1 {
            get {
                return ResourceManager.GetString("strReconnectUSBText1", resourceCulture);
            }
        }
        public static string strReconnectUSBText2 {
            get {
                return ResourceManager.GetString("strReconnectUSBText2", resourceCulture);
            }
        }
        public static string strRelaunchWizardBonusPack {
            get {
                return ResourceManager.GetString("strRelaunchWizardBonusPack", resourceCulture);
            }
        }
        public static string strRelaunchWizardConnectAnother {
            get {
                return ResourceManager.GetString("strRelaunchWizardConnectAnother", resourceCulture);
            }
        }
        public static string strRelaunchWizardPrintingShortcutsRemoved {
            get {
                return ResourceManager.GetString("strRelaunchWizardPrintingShortcutsRemoved", resourceCulture);
            }
        }
        public static string strRelaunchWizardPrintingShortcutsRemovedExplicit {
            get {
                return ResourceManager.GetString("strRelaunchWizardPrintingShortcutsRemovedExplicit", resourceCulture);
            }
        }
        public static string strRelaunchWizardPrintingShortcutsRemovedQueues {
            get {
                return ResourceManager.GetString("strRelaunchWizardPrintingShortcutsRemovedQueues", resourceCulture);
            }
        }
        public static string strRelaunchWizardTooltipBonusPack {
            get {
                return ResourceManager.GetString("strRelaunchWizardTooltipBonusPack", resourceCulture);
            }
        }
        public static string strRelaunchWizardTooltipConnectAnother {
            get {
                return ResourceManager.GetString("strRelaunchWizardTooltipConnectAnother", resourceCulture);
            }
        }
        public static string strRelaunchWizardTooltipWireless {
            get {
                return ResourceManager.GetString("strRelaunchWizardTooltipWireless", resourceCulture);
            }
        }
        public static string strRelaunchWizardWelcomeBackDescription {
            get {
                return ResourceManager.GetString("strRelaunchWizardWelcomeBackDescription", resourceCulture);
            }
        }
        public static string strRelaunchWizardWelcomeBackTitle {
            get {
                return ResourceManager.GetString("strRelaunchWizardWelcomeBackTitle", resourceCulture);
            }
        }
        public static string strRelaunchWizardWireless {
            get {
                return ResourceManager.GetString("strRelaunchWizardWireless", resourceCulture);
            }
        }
        public static string strRemoveWirelessCredentials {
            get {
                return ResourceManager.GetString("strRemoveWirelessCredentials", resourceCulture);
            }
        }
        public static string strRequired {
            get {
                return ResourceManager.GetString("strRequired", resourceCulture);
            }
        }
        public static string strSendInstallationReport {
            get {
                return ResourceManager.GetString("strSendInstallationReport", resourceCulture);
            }
        }
        public static string strSoftwareSelectionTitle {
            get {
                return ResourceManager.GetString("strSoftwareSelectionTitle", resourceCulture);
            }
        }
        public static string strSoftwareToInstallOptionsLink {
            get {
                return ResourceManager.GetString("strSoftwareToInstallOptionsLink", resourceCulture);
            }
        }
        public static string strSoftwareToInstallOptionsLink2 {
            get {
                return ResourceManager.GetString("strSoftwareToInstallOptionsLink2", resourceCulture);
            }
        }
        public static string strSoftwareToInstallText1 {
            get {
                return ResourceManager.GetString("strSoftwareToInstallText1", resourceCulture);
            }
        }
        public static string strSoftwareToInstallText1Alt {
            get {
                return ResourceManager.GetString("strSoftwareToInstallText1Alt", resourceCulture);
            }
        }
        public static string strSoftwareToInstallText2 {
            get {
                return ResourceManager.GetString("strSoftwareToInstallText2", resourceCulture);
            }
        }
        public static string strSoftwareToInstallText3 {
            get {
                return ResourceManager.GetString("strSoftwareToInstallText3", resourceCulture);
            }
        }
        public static string strSoftwareToInstallText4 {
            get {
                return ResourceManager.GetString("strSoftwareToInstallText4", resourceCulture);
            }
        }
        public static string strSoftwareToInstallTitle {
            get {
                return ResourceManager.GetString("strSoftwareToInstallTitle", resourceCulture);
            }
        }
        public static string strStatusAnimationComplete {
            get {
                return ResourceManager.GetString("strStatusAnimationComplete", resourceCulture);
            }
        }
        public static string strStatusAnimationConnect {
            get {
                return ResourceManager.GetString("strStatusAnimationConnect", resourceCulture);
            }
        }
        public static string strStatusAnimationInstall {
            get {
                return ResourceManager.GetString("strStatusAnimationInstall", resourceCulture);
            }
        }
        public static string strStatusAnimationInstallSoftware {
            get {
                return ResourceManager.GetString("strStatusAnimationInstallSoftware", resourceCulture);
            }
        }
        public static string strStatusAnimationPrepare {
            get {
                return ResourceManager.GetString("strStatusAnimationPrepare", resourceCulture);
            }
        }
        public static string strSystemChecksWait {
            get {
                return ResourceManager.GetString("strSystemChecksWait", resourceCulture);
            }
        }
        public static string strTextConnectionTypeText2 {
            get {
                return ResourceManager.GetString("strTextConnectionTypeText2", resourceCulture);
            }
        }
        public static string strUninstallRebootLater {
            get {
                return ResourceManager.GetString("strUninstallRebootLater", resourceCulture);
            }
        }
        public static string strUninstallRebootNow {
            get {
                return ResourceManager.GetString("strUninstallRebootNow", resourceCulture);
            }
        }
        public static string strUninstallRebootNowCheckBox {
            get {
                return ResourceManager.GetString("strUninstallRebootNowCheckBox", resourceCulture);
            }
        }
        public static string strUninstallText1 {
            get {
                return ResourceManager.GetString("strUninstallText1", resourceCulture);
            }
        }
        public static string strUninstallText2 {
            get {
                return ResourceManager.GetString("strUninstallText2", resourceCulture);
            }
        }
        public static string strUninstallText2a {
            get {
                return ResourceManager.GetString("strUninstallText2a", resourceCulture);
            }
        }
        public static string strUninstallText3 {
            get {
                return ResourceManager.GetString("strUninstallText3", resourceCulture);
            }
        }
        public static string strUninstallText4 {
            get {
                return ResourceManager.GetString("strUninstallText4", resourceCulture);
            }
        }
        public static string strUninstallText5 {
            get {
                return ResourceManager.GetString("strUninstallText5", resourceCulture);
            }
        }
        public static string strUninstallText6 {
            get {
                return ResourceManager.GetString("strUninstallText6", resourceCulture);
            }
        }
        public static string strUninstallText7 {
            get {
                return ResourceManager.GetString("strUninstallText7", resourceCulture);
            }
        }
        public static string strUninstallText8 {
            get {
                return ResourceManager.GetString("strUninstallText8", resourceCulture);
            }
        }
        public static string strUninstallText9 {
            get {
                return ResourceManager.GetString("strUninstallText9", resourceCulture);
            }
        }
        public static string strUninstallTitle {
            get {
                return ResourceManager.GetString("strUninstallTitle", resourceCulture);
            }
        }
        public static string strUsageDescription {
            get {
                return ResourceManager.GetString("strUsageDescription", resourceCulture);
            }
        }
        public static string strWebServiceDescription {
            get {
                return ResourceManager.GetString("strWebServiceDescription", resourceCulture);
            }
        }
        public static string strWelcomeDescription {
            get {
                return ResourceManager.GetString("strWelcomeDescription", resourceCulture);
            }
        }
        public static string strWelcomeTitle {
            get {
                return ResourceManager.GetString("strWelcomeTitle", resourceCulture);
            }
        }
        public static string strWifiAutoConfigNo {
            get {
                return ResourceManager.GetString("strWifiAutoConfigNo", resourceCulture);
            }
        }
        public static string strWifiAutoConfigStr1 {
            get {
                return ResourceManager.GetString("strWifiAutoConfigStr1", resourceCulture);
            }
        }
        public static string strWifiAutoConfigStr2 {
            get {
                return ResourceManager.GetString("strWifiAutoConfigStr2", resourceCulture);
            }
        }
        public static string strWifiAutoConfigStr3 {
            get {
                return ResourceManager.GetString("strWifiAutoConfigStr3", resourceCulture);
            }
        }
        public static string strWifiAutoConfigStr4 {
            get {
                return ResourceManager.GetString("strWifiAutoConfigStr4", resourceCulture);
            }
        }
        public static string strWifiAutoConfigStr5 {
            get {
                return ResourceManager.GetString("strWifiAutoConfigStr5", resourceCulture);
            }
        }
        public static string strWifiAutoConfigYes {
            get {
                return ResourceManager.GetString("strWifiAutoConfigYes", resourceCulture);
            }
        }
        public static string strWiFiManualSSIDDispChars {
            get {
                return ResourceManager.GetString("strWiFiManualSSIDDispChars", resourceCulture);
            }
        }
        public static string strWiFiManualSSIDEncType1 {
            get {
                return ResourceManager.GetString("strWiFiManualSSIDEncType1", resourceCulture);
            }
        }
        public static string strWiFiManualSSIDEncType2 {
            get {
                return ResourceManager.GetString("strWiFiManualSSIDEncType2", resourceCulture);
            }
        }
        public static string strWiFiManualSSIDEncType3 {
            get {
                return ResourceManager.GetString("strWiFiManualSSIDEncType3", resourceCulture);
            }
        }
        public static string strWiFiManualSSIDEncType4 {
            get {
                return ResourceManager.GetString("strWiFiManualSSIDEncType4", resourceCulture);
            }
        }
        public static string strWiFiManualSSIDEncType5 {
            get {
                return ResourceManager.GetString("strWiFiManualSSIDEncType5", resourceCulture);
            }
        }
        public static string strWiFiManualSSIDEncType6 {
            get {
                return ResourceManager.GetString("strWiFiManualSSIDEncType6", resourceCulture);
            }
        }
        public static string strWiFiManualSSIDEncType7 {
            get {
                return ResourceManager.GetString("strWiFiManualSSIDEncType7", resourceCulture);
            }
        }
        public static string strWiFiManualSSIDError {
            get {
                return ResourceManager.GetString("strWiFiManualSSIDError", resourceCulture);
            }
        }
        public static string strWiFiManualSSIDError2 {
            get {
                return ResourceManager.GetString("strWiFiManualSSIDError2", resourceCulture);
            }
        }
        public static string strWiFiManualSSIDNetName {
            get {
                return ResourceManager.GetString("strWiFiManualSSIDNetName", resourceCulture);
            }
        }
        public static string strWiFiManualSSIDSecKey {
            get {
                return ResourceManager.GetString("strWiFiManualSSIDSecKey", resourceCulture);
            }
        }
        public static string strWiFiManualSSIDSecType {
            get {
                return ResourceManager.GetString("strWiFiManualSSIDSecType", resourceCulture);
            }
        }
        public static string strWiFiManualSSIDText1 {
            get {
                return ResourceManager.GetString("strWiFiManualSSIDText1", resourceCulture);
            }
        }
        public static string strWiFiManualSSIDTitle {
            get {
                return ResourceManager.GetString("strWiFiManualSSIDTitle", resourceCulture);
            }
        }
        public static string strWifiNetworkConnectWarn {
            get {
                return ResourceManager.GetString("strWifiNetworkConnectWarn", resourceCulture);
            }
        }
        public static string strWiFiNetworksFoundEncrypt {
            get {
                return ResourceManager.GetString("strWiFiNetworksFoundEncrypt", resourceCulture);
            }
        }
        public static string strWiFiNetworksFoundManualSkip {
            get {
                return ResourceManager.GetString("strWiFiNetworksFoundManualSkip", resourceCulture);
            }
        }
        public static string strWiFiNetworksFoundSigStr {
            get {
                return ResourceManager.GetString("strWiFiNetworksFoundSigStr", resourceCulture);
            }
        }
        public static string strWiFiNetworksFoundSSID {
            get {
                return ResourceManager.GetString("strWiFiNetworksFoundSSID", resourceCulture);
            }
        }
        public static string strWiFiNetworksFoundText1 {
            get {
                return ResourceManager.GetString("strWiFiNetworksFoundText1", resourceCulture);
            }
        }
        public static string strWiFiNetworksFoundText2 {
            get {
                return ResourceManager.GetString("strWiFiNetworksFoundText2", resourceCulture);
            }
        }
        public static string strWiFiNetworksFoundTitle {
            get {
                return ResourceManager.GetString("strWiFiNetworksFoundTitle", resourceCulture);
            }
        }
        public static string strWiFiNetworksSupported {
            get {
                return ResourceManager.GetString("strWiFiNetworksSupported", resourceCulture);
            }
        }
        public static string strWirelessPassphraseStoredOnDeviceInformation {
            get {
                return ResourceManager.GetString("strWirelessPassphraseStoredOnDeviceInformation", resourceCulture);
            }
        }
        public static string strWirelessPassphraseStoredOnDeviceQuestion {
            get {
                return ResourceManager.GetString("strWirelessPassphraseStoredOnDeviceQuestion", resourceCulture);
            }
        }
        public static string strWPSAttemptConnectText1a {
            get {
                return ResourceManager.GetString("strWPSAttemptConnectText1a", resourceCulture);
            }
        }
        public static string strWPSAttemptConnectText1b {
            get {
                return ResourceManager.GetString("strWPSAttemptConnectText1b", resourceCulture);
            }
        }
        public static string strWPSAttemptConnectText2a {
            get {
                return ResourceManager.GetString("strWPSAttemptConnectText2a", resourceCulture);
            }
        }
        public static string strWPSAttemptConnectText2b {
            get {
                return ResourceManager.GetString("strWPSAttemptConnectText2b", resourceCulture);
            }
        }
        public static string strWPSAttemptConnectTimeOut {
            get {
                return ResourceManager.GetString("strWPSAttemptConnectTimeOut", resourceCulture);
            }
        }
        public static string strWPSAttemptConnectTitle {
            get {
                return ResourceManager.GetString("strWPSAttemptConnectTitle", resourceCulture);
            }
        }
        public static string strWPSChoiceHowWPSWorks {
            get {
                return ResourceManager.GetString("strWPSChoiceHowWPSWorks", resourceCulture);
            }
        }
        public static string strWPSChoiceTitle {
            get {
                return ResourceManager.GetString("strWPSChoiceTitle", resourceCulture);
            }
        }
        public static string strWPSChoiceUSBText {
            get {
                return ResourceManager.GetString("strWPSChoiceUSBText", resourceCulture);
            }
        }
        public static string strWPSChoiceUSBTitle {
            get {
                return ResourceManager.GetString("strWPSChoiceUSBTitle", resourceCulture);
            }
        }
        public static string strWPSChoiceWPSText {
            get {
                return ResourceManager.GetString("strWPSChoiceWPSText", resourceCulture);
            }
        }
        public static string strWPSChoiceWPSTitle {
            get {
                return ResourceManager.GetString("strWPSChoiceWPSTitle", resourceCulture);
            }
        }
        public static string strWPSNetworkPrintersNotFoundText1 {
            get {
                return ResourceManager.GetString("strWPSNetworkPrintersNotFoundText1", resourceCulture);
            }
        }
        public static string strWPSNetworkPrintersNotFoundText2 {
            get {
                return ResourceManager.GetString("strWPSNetworkPrintersNotFoundText2", resourceCulture);
            }
        }
        public static string strWPSNetworkPrintersNotFoundTitle {
            get {
                return ResourceManager.GetString("strWPSNetworkPrintersNotFoundTitle", resourceCulture);
            }
        }
        public static string strWPSPrinterButtonSkipButton {
            get {
                return ResourceManager.GetString("strWPSPrinterButtonSkipButton", resourceCulture);
            }
        }
        public static string strWPSPrinterButtonSkipButton1 {
            get {
                return ResourceManager.GetString("strWPSPrinterButtonSkipButton1", resourceCulture);
            }
        }
        public static string strWPSPrinterButtonText1 {
            get {
                return ResourceManager.GetString("strWPSPrinterButtonText1", resourceCulture);
            }
        }
        public static string strWPSPrinterButtonTitle {
            get {
                return ResourceManager.GetString("strWPSPrinterButtonTitle", resourceCulture);
            }
        }
        public static string strWPSRouterButtonText1 {
            get {
                return ResourceManager.GetString("strWPSRouterButtonText1", resourceCulture);
            }
        }
        public static string strWPSRouterButtonText2 {
            get {
                return ResourceManager.GetString("strWPSRouterButtonText2", resourceCulture);
            }
        }
        public static string strWsowCatastrophicError {
            get {
                return ResourceManager.GetString("strWsowCatastrophicError", resourceCulture);
            }
        }
        public static string strWsowCatastrophicError1 {
            get {
                return ResourceManager.GetString("strWsowCatastrophicError1", resourceCulture);
            }
        }
        public static string strWsowCatastrophicError2 {
            get {
                return ResourceManager.GetString("strWsowCatastrophicError2", resourceCulture);
            }
        }
        public static string strWsowCatastrophicRetry {
            get {
                return ResourceManager.GetString("strWsowCatastrophicRetry", resourceCulture);
            }
        }
        public static string strWsowCatastrophicStep1 {
            get {
                return ResourceManager.GetString("strWsowCatastrophicStep1", resourceCulture);
            }
        }
        public static string strWsowCatastrophicStep2 {
            get {
                return ResourceManager.GetString("strWsowCatastrophicStep2", resourceCulture);
            }
        }
        public static string strWsowChecking {
            get {
                return ResourceManager.GetString("strWsowChecking", resourceCulture);
            }
        }
        public static string strWsowConfirmDescription {
            get {
                return ResourceManager.GetString("strWsowConfirmDescription", resourceCulture);
            }
        }
        public static string strWsowConfirmDescription1 {
            get {
                return ResourceManager.GetString("strWsowConfirmDescription1", resourceCulture);
            }
        }
        public static string strWsowDoing {
            get {
                return ResourceManager.GetString("strWsowDoing", resourceCulture);
            }
        }
        public static string strWsowGoToUSBSOW {
            get {
                return ResourceManager.GetString("strWsowGoToUSBSOW", resourceCulture);
            }
        }
        public static string strWsowGoToUSBSOW2 {
            get {
                return ResourceManager.GetString("strWsowGoToUSBSOW2", resourceCulture);
            }
        }
        public static string strWsowMoreInfo1 {
            get {
                return ResourceManager.GetString("strWsowMoreInfo1", resourceCulture);
            }
        }
        public static string strWsowMoreInfo2 {
            get {
                return ResourceManager.GetString("strWsowMoreInfo2", resourceCulture);
            }
        }
        public static string strWsowMoreInfo3 {
            get {
                return ResourceManager.GetString("strWsowMoreInfo3", resourceCulture);
            }
        }
        public static string strWsowMoreInfo4 {
            get {
                return ResourceManager.GetString("strWsowMoreInfo4", resourceCulture);
            }
        }
        public static string strWsowMoreInfoTitle {
            get {
                return ResourceManager.GetString("strWsowMoreInfoTitle", resourceCulture);
            }
        }
        public static string strWsowNo {
            get {
                return ResourceManager.GetString("strWsowNo", resourceCulture);
            }
        }
        public static string strWsowQuestionText {
            get {
                return ResourceManager.GetString("strWsowQuestionText", resourceCulture);
            }
        }
        public static string strWsowSearching {
            get {
                return ResourceManager.GetString("strWsowSearching", resourceCulture);
            }
        }
        public static string strWsowSuccess {
            get {
                return ResourceManager.GetString("strWsowSuccess", resourceCulture);
            }
        }
        public static string strWsowTitle {
            get {
                return ResourceManager.GetString("strWsowTitle", resourceCulture);
            }
        }
        public static string strWsowYes {
            get {
                return ResourceManager.GetString("strWsowYes", resourceCulture);
            }
        }
        public static string strWsowYesDetails {
            get {
                return ResourceManager.GetString("strWsowYesDetails", resourceCulture);
            }
        }
        public static string strWsowYesDetails1 {
            get {
                return ResourceManager.GetString("strWsowYesDetails1", resourceCulture);
            }
        }
        public static string strWsowYesPrivacy {
            get {
                return ResourceManager.GetString("strWsowYesPrivacy", resourceCulture);
            }
        }
        public static string strYesEnableWebServicesVEP {
            get {
                return ResourceManager.GetString("strYesEnableWebServicesVEP", resourceCulture);
            }
        }
        public static string tmpConfirmConnectionText1 {
            get {
                return ResourceManager.GetString("tmpConfirmConnectionText1", resourceCulture);
            }
        }
        public static string tmpConfirmConnectionTitle {
            get {
                return ResourceManager.GetString("tmpConfirmConnectionTitle", resourceCulture);
            }
        }
        public static string tmpConfirmNotWirelessText1 {
            get {
                return ResourceManager.GetString("tmpConfirmNotWirelessText1", resourceCulture);
            }
        }
        public static string tmpConfirmNotWirelessText2 {
            get {
                return ResourceManager.GetString("tmpConfirmNotWirelessText2", resourceCulture);
            }
        }
        public static string tmpConfirmNotWirelessText3 {
            get {
                return ResourceManager.GetString("tmpConfirmNotWirelessText3", resourceCulture);
            }
        }
        public static string tmpConfirmWiredConnectionText1 {
            get {
                return ResourceManager.GetString("tmpConfirmWiredConnectionText1", resourceCulture);
            }
        }
        public static string tmpConfirmWiredConnectionText2 {
            get {
                return ResourceManager.GetString("tmpConfirmWiredConnectionText2", resourceCulture);
            }
        }
        public static string tmpSelectWirelessNetworkText1 {
            get {
                return ResourceManager.GetString("tmpSelectWirelessNetworkText1", resourceCulture);
            }
        }
        public static string tmpSelectWirelessNetworkText2 {
            get {
                return ResourceManager.GetString("tmpSelectWirelessNetworkText2", resourceCulture);
            }
        }
        public static string tmpSelectWirelessNetworkText3 {
            get {
                return ResourceManager.GetString("tmpSelectWirelessNetworkText3", resourceCulture);
            }
        }
        public static string tmpSelectWirelessNetworkText4 {
            get {
                return ResourceManager.GetString("tmpSelectWirelessNetworkText4", resourceCulture);
            }
        }
        public static string tmpWiFiProgressText1 {
            get {
                return ResourceManager.GetString("tmpWiFiProgressText1", resourceCulture);
            }
        }
        public static string tmpWiFiProgressText2 {
            get {
                return ResourceManager.GetString("tmpWiFiProgressText2", resourceCulture);
            }
        }
        public static string tmpWiFiProgressText3 {
            get {
                return ResourceManager.GetString("tmpWiFiProgressText3", resourceCulture);
            }
        }
        public static string vsaCode01 {
            get {
                return ResourceManager.GetString("vsaCode01", resourceCulture);
            }
        }
        public static string vsaCode100 {
            get {
                return ResourceManager.GetString("vsaCode100", resourceCulture);
            }
        }
        public static string vsaCode101 {
            get {
                return ResourceManager.GetString("vsaCode101", resourceCulture);
            }
        }
        public static string vsaCode2 {
            get {
                return ResourceManager.GetString("vsaCode2", resourceCulture);
            }
        }
        public static string vsaCode200 {
            get {
                return ResourceManager.GetString("vsaCode200", resourceCulture);
            }
        }
        public static string vsaCode201 {
            get {
                return ResourceManager.GetString("vsaCode201", resourceCulture);
            }
        }
        public static string vsaCode202 {
            get {
                return ResourceManager.GetString("vsaCode202", resourceCulture);
            }
        }
        public static string vsaCode203 {
            get {
                return ResourceManager.GetString("vsaCode203", resourceCulture);
            }
        }
        public static string vsaCode4 {
            get {
                return ResourceManager.GetString("vsaCode4", resourceCulture);
            }
        }
        public static string vsaCode400 {
            get {
                return ResourceManager.GetString("vsaCode400", resourceCulture);
            }
        }
        public static string vsaCode401 {
            get {
                return ResourceManager.GetString("vsaCode401", resourceCulture);
            }
        }
        public static string vsaCode402 {
            get {
                return ResourceManager.GetString("vsaCode402", resourceCulture);
            }
        }
        public static string vsaCode500 {
            get {
                return ResourceManager.GetString("vsaCode500", resourceCulture);
            }
        }
        public static string vsaCode600 {
            get {
                return ResourceManager.GetString("vsaCode600", resourceCulture);
            }
        }
        public static string vsaCode602 {
            get {
                return ResourceManager.GetString("vsaCode602", resourceCulture);
            }
        }
        public static string vsaCode603 {
            get {
                return ResourceManager.GetString("vsaCode603", resourceCulture);
            }
        }
        public static string vsaCode604 {
            get {
                return ResourceManager.GetString("vsaCode604", resourceCulture);
            }
        }
        public static string vsaCode605 {
            get {
                return ResourceManager.GetString("vsaCode605", resourceCulture);
            }
        }
        public static string vsaCode606 {
            get {
                return ResourceManager.GetString("vsaCode606", resourceCulture);
            }
        }
        public static string vsaCode609 {
            get {
                return ResourceManager.GetString("vsaCode609", resourceCulture);
            }
        }
    }
}
